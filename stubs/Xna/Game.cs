// Stand-in for XNA 3.1's Game, GameTime, GameWindow and GraphicsDeviceManager, which are not
// rebuilt: the game window is a WinForms window, and Update and Draw run on a timer.
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Microsoft.Xna.Framework
{
    public class Game : IDisposable
    {
        internal readonly Form Form = new Form();
        internal GraphicsDeviceManager GraphicsManager;
        private Timer timer;
        private Stopwatch clock = new Stopwatch();
        private TimeSpan lastTick;
        private bool exiting;

        public Game()
        {
            Window = new GameWindow(Form);
            Content = new ContentManager();
            Form.FormBorderStyle = FormBorderStyle.FixedSingle;
            Form.MaximizeBox = false;
            Form.KeyPreview = true;
            InputState.Watch(Form);
        }

        public GameWindow Window { get; private set; }
        public ContentManager Content { get; private set; }
        public bool IsFixedTimeStep { get; set; } = true;
        public TimeSpan TargetElapsedTime { get; set; } = TimeSpan.FromTicks(166667);
        /// <summary>
        /// This stub stores the value and ignores it, unlike XNA, which shows or hides the mouse
        /// cursor over the game window.
        /// </summary>
        public bool IsMouseVisible { get; set; }

        public GraphicsDevice GraphicsDevice
        {
            get { return GraphicsManager.GraphicsDevice; }
        }

        /// <summary>
        /// Opens the game window, initializes the game, then updates and draws it every
        /// TargetElapsedTime until Exit, and unloads its content
        /// </summary>
        public void Run()
        {
            GraphicsManager.ApplyChanges();
            Initialize();
            timer = new Timer();
            // Unlike XNA's fixed time step, which calls Update again to catch up on missed steps,
            // this stub runs exactly one Update and one Draw per WinForms timer tick. The default
            // 166667 ticks truncate to a 16 ms interval.
            timer.Interval = IsFixedTimeStep ? Math.Max(1, (int)TargetElapsedTime.TotalMilliseconds) : 1;
            timer.Tick += (sender, e) => Tick();
            Form.Shown += (sender, e) => { clock.Start(); timer.Start(); };
            if (!exiting)
                Application.Run(Form);
            timer.Dispose();
            UnloadContent();
        }

        private void Tick()
        {
            TimeSpan now = clock.Elapsed;
            GameTime gameTime = new GameTime(now - lastTick);
            lastTick = now;
            Update(gameTime);
            if (!exiting)
                Draw(gameTime);
        }

        public void Exit()
        {
            exiting = true;
            if (timer != null)
                timer.Stop();
            Form.Close();
        }

        protected virtual void Initialize()
        {
            LoadContent();
        }

        protected virtual void LoadContent() { }
        protected virtual void UnloadContent() { }
        protected virtual void Update(GameTime gameTime) { }
        protected virtual void Draw(GameTime gameTime) { }

        public void Dispose()
        {
            Form.Dispose();
        }
    }

    /// <summary>
    /// This stub carries only the real elapsed time, unlike XNA 3.1's GameTime, which also gives
    /// game time and running totals.
    /// </summary>
    public class GameTime
    {
        internal GameTime(TimeSpan elapsedRealTime)
        {
            ElapsedRealTime = elapsedRealTime;
        }

        /// <summary>The real time since the last Update</summary>
        public TimeSpan ElapsedRealTime { get; private set; }
    }

    public class GameWindow
    {
        private readonly Form form;

        internal GameWindow(Form form)
        {
            this.form = form;
        }

        public string Title
        {
            get { return form.Text; }
            set { form.Text = value; }
        }
    }

    public class GraphicsDeviceManager
    {
        private readonly Game game;

        public GraphicsDeviceManager(Game game)
        {
            this.game = game;
            game.GraphicsManager = this;
            GraphicsDevice = new GraphicsDevice(this, game.Form);
        }

        public GraphicsDevice GraphicsDevice { get; private set; }
        public int PreferredBackBufferWidth { get; set; } = 800;
        public int PreferredBackBufferHeight { get; set; } = 600;
        public DepthFormat PreferredDepthStencilFormat { get; set; }
        public ShaderProfile MinimumPixelShaderProfile { get; set; }
        public ShaderProfile MinimumVertexShaderProfile { get; set; }
        public SurfaceFormat PreferredBackBufferFormat { get; set; }
        public bool SynchronizeWithVerticalRetrace { get; set; }
        public bool PreferMultiSampling { get; set; }
        public bool IsFullScreen { get; set; }

        /// <summary>
        /// Gives the game window the back buffer's size, or the whole screen in full screen
        /// </summary>
        public void ApplyChanges()
        {
            Form form = game.Form;
            form.FormBorderStyle = IsFullScreen ? FormBorderStyle.None : FormBorderStyle.FixedSingle;
            if (IsFullScreen)
                form.Bounds = Screen.FromControl(form).Bounds;
            else
                form.ClientSize = new System.Drawing.Size(PreferredBackBufferWidth, PreferredBackBufferHeight);
        }

        public void ToggleFullScreen()
        {
            IsFullScreen = !IsFullScreen;
            ApplyChanges();
        }
    }
}

namespace Microsoft.Xna.Framework.Audio
{
    // The games import this namespace and call nothing in it.
    internal static class AudioNamespace { }
}

namespace Microsoft.Xna.Framework.Storage
{
    // Elmevo imports this namespace and calls nothing in it.
    internal static class StorageNamespace { }
}
