/*
 * Draws falling columns of characters. LoadContent fills two shared static tables: a list of
 * random one-character strings, and a ramp of colors whose alpha rises down a column. It then
 * scatters MatrixLine columns across the 1800-pixel width. Each Update moves every column down by
 * elapsed real time, and Draw renders each column's glyphs through those tables. F toggles full
 * screen, C swaps all colors between green and red, the right mouse button exits, and the window
 * title shows updates per second.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace MatrixXna
{
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        SpriteFont sf;
        /// <summary>
        /// Sets both how many colors LoadColors makes and how many glyphs each column draws. The
        /// two must match, since Draw indexes myColors by glyph position.
        /// </summary>
        public static int Linelength = 30;
        public static List<string> myNumbers = new List<string>();
        public static List<Color> myColors = new List<Color>();
        List<MatrixLine> Lines;
        bool keyIsDown = false;
        bool IsRed = false;
        int Updates = 0;
        double updateTime = 0.0;


        public Game1()
        {
            IsFixedTimeStep = true;
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
            this.graphics.PreferredBackBufferHeight = 800;
            this.graphics.PreferredBackBufferWidth = 1800;
            this.IsMouseVisible = true;
            graphics.ApplyChanges();
            Lines = new List<MatrixLine>();
        }

        protected override void Initialize()
        {
            base.Initialize();
            IsFixedTimeStep = true;

            // TimeSpan ticks are 100 nanoseconds, so 100000 ticks is 10 ms, or 100 updates per
            // second.
            TargetElapsedTime = new TimeSpan(100000);
        }


        protected override void LoadContent()
        {
            Random rnd = new Random();
            spriteBatch = new SpriteBatch(GraphicsDevice);
            sf = Content.Load<SpriteFont>("consoleFont");

            LoadColors();
            LoadNumbers();

            Vector2 pos = new Vector2(0, 0);

            // The test runs before each step of 10 to 49. The last column can therefore land at up
            // to 1799 + 49 = 1848, and Draw then reads myNumbers up to index 1848 + 29 = 1877,
            // inside the 1900 entries.
            while (pos.X < 1800)
            {
                pos.X = pos.X + rnd.Next(10, 50);
                // Starting Y values run from -1000 to 999.
                pos.Y = rnd.Next(2000) - 1000;
                MatrixLine line = new MatrixLine(sf, pos);
                Lines.Add(line);
            }

        }

        private void LoadColors()
        {
            int alpha;
            for (int c = 0; c < Linelength; c++)
            {
                
                
                // Alpha rises as c = 0 gives 0 (invisible), c = 10 gives 170 and c = 15 gives 255.
                // From c = 16, 272 is clamped to 255, so each column fades in over its first
                // fifteen glyphs.
                alpha = c * 17;
                if (alpha > 255) alpha = 255;
                
                myColors.Add(new Color(20, 120, 20, (byte)alpha));
            }
        }

        private void LoadNumbers()
        {
            Random rnd = new Random();
            for (int c = 0; c < 1900; c++)
            {
                myNumbers.Add(char.ConvertFromUtf32(rnd.Next(32, 999)));
            }
        }

        protected override void UnloadContent()
        {
            Lines = null;
        }

        protected override void Update(GameTime gameTime)
        {
            UpdateInput(gameTime);
            foreach (MatrixLine line in Lines)
            {
                line.Update(gameTime);
            }
            base.Update(gameTime);
            Updates++;
            updateTime += gameTime.ElapsedRealTime.TotalMilliseconds;
            // Fires about once a second. Any time past 1000 ms is dropped on reset, and the title
            // shows how many updates ran in that span.
            if (updateTime > 1000)
            {
                updateTime = 0;
                Window.Title = Updates.ToString();
                Updates = 0;
            }
        }

        private void UpdateInput(GameTime gameTime)
        {
            MouseState ms = Mouse.GetState();
            if (ms.RightButton == ButtonState.Pressed) this.Exit();

            // The latch makes a held key act only once. It clears only when both F and C are up,
            // so holding either blocks the other.
            if (!keyIsDown)
            {
                if (Keyboard.GetState().IsKeyDown(Keys.F))
                {
                    keyIsDown = true;
                    graphics.ToggleFullScreen();
                }
                else if (Keyboard.GetState().IsKeyDown(Keys.C))
                {
                    keyIsDown = true;
                    if (!IsRed)
                    {
                        for (int c=0; c < myColors.Count; c++)
                        {
                            // Each color keeps its own alpha, so the fade ramp survives the swap.
                            myColors[c] = new Color(120, 20, 20, myColors[c].A);
                        }
                        IsRed = true;
                    }
                    else
                    {
                        for (int c = 0; c < myColors.Count; c++)
                        {
                            myColors[c] = new Color(20, 120, 20, myColors[c].A);
                        }
                        IsRed = false;
                    }
                }
                
            }
            else
            {
                if (Keyboard.GetState().IsKeyUp(Keys.F) && Keyboard.GetState().IsKeyUp(Keys.C)) keyIsDown = false;
            }

        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

            foreach (MatrixLine ml in Lines)
            {
                ml.Draw(spriteBatch);
            }
            spriteBatch.End();
            base.Draw(gameTime);
        }
    }


    /// <summary>
    /// One column of glyphs at a fixed X. StartPos is the Y of its top glyph and is the only
    /// vertical state kept across frames.
    /// </summary>
    class MatrixLine
    {
        SpriteFont font;
        float startPos;

        public float StartPos
        {
            get { return startPos; }
            set { startPos = value; }
        }
        public Vector2 Pos = new Vector2(0, 0);
        public MatrixLine(SpriteFont sf, Vector2 StartPosition)
        {
            this.font = sf;
            this.Pos = StartPosition;
            StartPos = StartPosition.Y;
        }

        public void Update(GameTime GTime)
        {
            // Speed is one pixel per 10 ms of real time, or 100 pixels a second. The 2000-pixel
            // cycle from -1000 to 1000 takes about 20 seconds.
            float dT = (float)(GTime.ElapsedRealTime.TotalMilliseconds / 10);
            StartPos += dT;
            if (StartPos > 1000) StartPos = -1000;
            Pos.Y = StartPos;
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            Pos.Y = StartPos;
            for (int c = 0; c < Game1.Linelength; c++)
            {
                // The column's X picks a fixed slice of myNumbers, so its characters never change.
                // Columns whose X values are close share overlapping characters.
                spriteBatch.DrawString(font, Game1.myNumbers[c + (int)this.Pos.X], this.Pos, Game1.myColors[c]);
                // Pos.Y is left 600 below StartPos after drawing; each Draw starts again from
                // StartPos, so a second Draw with no Update between draws in the same place.
                Pos.Y += 20;
            }
        }
    }
}
