using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace Elmevo
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;

        // input devices
        public MouseState LastMouse, CurrentMouse;
        public KeyboardState LastKeyboard, CurrentKeyboard;

        // camera creation data
        Vector3 cameraPosition, cameraTarget,cameraUp, cameraDirection;
        Matrix viewMatrix, projectionMatrix;
        float fieldOfView, aspectRatio, farClip, nearClip;


        //models to use
        Model ball;

        Matrix ball_worldMatrix;

        float moveAmount;
        float rotationAmount;

        // skybox stuff
        Effect skyboxShader;
        TextureCube skyboxTexture;
        Model skyboxMesh;

        Vector3 skyboxPosition;
        Quaternion skyboxRotation;
        Vector3 skyboxScale;

        private void SetUpWindow()
        {
            graphics.PreferredBackBufferHeight = 720;
            graphics.PreferredBackBufferWidth = 1024;
            graphics.PreferredDepthStencilFormat = DepthFormat.Depth24;
            graphics.MinimumPixelShaderProfile = ShaderProfile.PS_2_0;
            graphics.MinimumVertexShaderProfile = ShaderProfile.VS_2_0;
            graphics.PreferredBackBufferFormat = SurfaceFormat.Bgr32;
            graphics.SynchronizeWithVerticalRetrace = true;
            graphics.PreferMultiSampling = true;
            graphics.IsFullScreen = false;
            graphics.ApplyChanges();

            Window.Title = "Elmevo's Game";
        }

        private void SetUpCamera()
        {
            // The camera starts 400 units out on +Z. It faces -Z, toward the ball at the origin.
            cameraPosition = new Vector3(0, 5, 400);
            cameraTarget = Vector3.Zero;
            cameraUp = Vector3.Up;
            UpdateCamera();

            fieldOfView = MathHelper.ToRadians(45.0f);
            aspectRatio = (float)graphics.GraphicsDevice.Viewport.Width
                        / (float)graphics.GraphicsDevice.Viewport.Height;
            nearClip = 1.0f;
            farClip = 10000.0f;

            projectionMatrix = Matrix.CreatePerspectiveFieldOfView(
                fieldOfView, aspectRatio, nearClip, farClip);

            // Amounts are per Update call and are not scaled by elapsed time. Speed therefore
            // follows the frame rate.
            moveAmount = 5.0f;
            // Z and C turn the view 2 degrees per Update while held.
            rotationAmount = MathHelper.ToRadians(2);
            cameraDirection = -Vector3.UnitZ;
        }

        private void SetUpSkybox()
        {
            skyboxPosition = new Vector3(0, 0, 0);
            // (0,0,0,1) is the identity quaternion, meaning no rotation.
            skyboxRotation = new Quaternion(0, 0, 0, 1);
            skyboxScale = new Vector3(55, 55, 55);

            skyboxMesh = Content.Load<Model>("Models/skybox");
            skyboxShader = Content.Load<Effect>("Shaders/skybox");
            skyboxTexture = Content.Load<TextureCube>("Textures/cubeMap");
        }

        private void UpdateCamera()
        {
            // The target is one direction-length ahead of the camera. CreateLookAt needs the
            // target to differ from the position, so cameraDirection must stay non-zero.
            cameraTarget = cameraPosition + cameraDirection;
            viewMatrix = Matrix.CreateLookAt(
                cameraPosition, cameraTarget, cameraUp);
        }

        private void DrawSkyBox(GameTime gameTime)
        {
            // The box is centred on the camera each frame, so the viewer can never reach its
            // walls. Scale, then rotate, then translate, so the 55x scale and the rotation act
            // about the box's own origin.
            Matrix worldBox = Matrix.CreateScale(skyboxScale) *
                    Matrix.CreateFromQuaternion(skyboxRotation) *
                    Matrix.CreateTranslation(cameraPosition);

            skyboxShader.Parameters["World"].SetValue(worldBox);
            skyboxShader.Parameters["View"].SetValue(viewMatrix);
            skyboxShader.Parameters["Projection"].SetValue(projectionMatrix);
            skyboxShader.Parameters["surfaceTexture"].SetValue(skyboxTexture);
            skyboxShader.Parameters["EyePosition"].SetValue(cameraPosition);
            for (int x = 0; x < skyboxShader.CurrentTechnique.Passes.Count; ++x)
            {
                for (int k = 0; k < skyboxMesh.Meshes.Count; ++k)
                {
                    ModelMesh mesh = skyboxMesh.Meshes[k];
                    for (int i = 0; i < mesh.MeshParts.Count; ++i)
                    {
                        // Each part's loaded effect is replaced by the skybox shader, so mesh.Draw
                        // uses it.
                        mesh.MeshParts[i].Effect = skyboxShader;
                    }

                    mesh.Draw();
                }
            }
        }

        private void DrawModel(Model model,
            Matrix model_worldMatrix)
        {
            foreach (ModelMesh mesh in model.Meshes)
            {
                // The cast throws InvalidCastException if any part uses a non-BasicEffect effect.
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.EnableDefaultLighting();
                    effect.World = model_worldMatrix;
                    effect.View = viewMatrix;
                    effect.Projection = projectionMatrix;
                }
                mesh.Draw();
            }
        }

        private void ProcessMouse()
        {
            if (CurrentMouse.X != LastMouse.X)
            {
                int deltax;
                // Last minus current, so moving the mouse right gives a negative angle, which
                // turns the view right. Each pixel of movement turns it one degree.
                deltax = LastMouse.X - CurrentMouse.X;

                cameraDirection = Vector3.Transform(cameraDirection,
                    Matrix.CreateRotationY(MathHelper.ToRadians(deltax)));
            }

            if (CurrentMouse.Y != LastMouse.Y)
            {
                int deltay;
                // Moving the mouse up turns the view up, one degree a pixel, about the camera's
                // right-hand axis.
                deltay = LastMouse.Y - CurrentMouse.Y;

                cameraDirection = Vector3.Transform(cameraDirection,
                    Matrix.CreateFromAxisAngle(Vector3.Normalize(Vector3.Cross(cameraDirection, cameraUp)), MathHelper.ToRadians(deltay)));
            }
        }

        private void ProcessKeyboard()
        {
            Vector3 right;

            // Q and E move along world Y, whatever way the camera faces.
            if (CurrentKeyboard.IsKeyDown(Keys.Q))
                cameraPosition.Y += moveAmount;

            if (CurrentKeyboard.IsKeyDown(Keys.E))
                cameraPosition.Y -= moveAmount;

            // The step is moveAmount times the length of cameraDirection.
            if (CurrentKeyboard.IsKeyDown(Keys.W))
                cameraPosition += cameraDirection * moveAmount;

            if (CurrentKeyboard.IsKeyDown(Keys.S))
                cameraPosition -= cameraDirection * moveAmount;

            // Rotating the facing +90° about Y gives a vector to the viewer's left: facing
            // (0,0,-1) gives (-1,0,0). That is why A adds it and D subtracts it.
            right = Vector3.Transform(cameraDirection, Matrix.CreateRotationY(MathHelper.PiOver2));

            if (CurrentKeyboard.IsKeyDown(Keys.A))
                cameraPosition += right * moveAmount;

            if (CurrentKeyboard.IsKeyDown(Keys.D))
                cameraPosition -= right * moveAmount;

            // A positive turn about Y swings the view to the left. C turns it to the right.
            if (CurrentKeyboard.IsKeyDown(Keys.Z))
                cameraDirection = Vector3.Transform(cameraDirection,
                    Matrix.CreateRotationY(rotationAmount));

            if (CurrentKeyboard.IsKeyDown(Keys.C))
                cameraDirection = Vector3.Transform(cameraDirection,
                    Matrix.CreateRotationY(-rotationAmount));
        }

        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            // The window must be set up first, because SetUpCamera reads the viewport for the
            // aspect ratio (1024 / 720 ≈ 1.42).
            SetUpWindow();
            SetUpCamera();
            SetUpSkybox();

            // init input devices
            LastMouse = Mouse.GetState();
            // Last and current start equal, so the first frame sees no mouse jump from an empty
            // state.
            CurrentMouse = LastMouse;
            LastKeyboard = Keyboard.GetState();
            CurrentKeyboard = LastKeyboard;

            base.Initialize();
        }

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);

            ball = Content.Load<Model>("Models/basketball");
            ball_worldMatrix = Matrix.CreateScale(0.3f);
        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
            Content.Unload();
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            CurrentMouse = Mouse.GetState();
            CurrentKeyboard = Keyboard.GetState();

            // Allows the game to exit
            if (Keyboard.GetState().IsKeyDown(Keys.Escape))
                this.Exit();

            // The press is caught only on the frame F goes down, because LastKeyboard holds the
            // previous frame. Without that check, holding F would toggle full screen on every
            // frame.
            if (Keyboard.GetState().IsKeyDown(Keys.F) && LastKeyboard.IsKeyUp(Keys.F))
                graphics.ToggleFullScreen();

            ProcessKeyboard();
            ProcessMouse();
            UpdateCamera();

            // The states are saved only after all input is handled, so the next frame compares
            // against this one.
            LastMouse = CurrentMouse;
            LastKeyboard = CurrentKeyboard;

            base.Update(gameTime);
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.CornflowerBlue);

            // draw ball
            DrawModel(ball, ball_worldMatrix);

            // draw skybox
            DrawSkyBox(gameTime);

            base.Draw(gameTime);
        }
    }
}
