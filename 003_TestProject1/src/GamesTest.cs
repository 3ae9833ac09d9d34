/*
 * Drives two XNA games from MSTest by subclassing each Game1 so that every Update ends by calling
 * a shared hook. GameDriver.Run pops one queued step per Update and passes it the game's window. A
 * step can read that window or raise key and mouse events on it through Control's protected
 * handlers. Private game fields are read by reflection on the subclass's base type. The last step
 * of each test ends the game with Escape, a right click or Exit, and the test needs this for Run
 * to return.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using XnaColor = Microsoft.Xna.Framework.Color;

namespace TestProject1
{
    /// <summary>
    /// Runs a game on the XNA stand-in and takes one step after each Update; the steps act on the
    /// game window as a user does, through its key and mouse events.
    /// </summary>
    static class GameDriver
    {
        public static void Run(Game game, Queue<Action<Form>> steps)
        {
            // The window is read from Game's private field named "Form"; every step receives this
            // form.
            Form form = (Form)typeof(Game).GetField("Form", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(game);
            // Steps run on the game's own timer, right after each Update.
            UpdateHook.AfterUpdate = () =>
            {
                // Updates after the queue empties do nothing; if the game exits with steps left,
                // the Assert below fails.
                if (steps.Count > 0)
                    steps.Dequeue()(form);
            };
            // Blocks until the game exits, so every step runs on this thread during this call.
            game.Run();
            Assert.AreEqual(0, steps.Count, "the game ended before its steps");
        }

        public static void Key(Form form, Keys key, bool down)
        {
            // Calls the form's protected key handler directly, so the event needs no focus and no
            // message queue.
            Raise(form, down ? "OnKeyDown" : "OnKeyUp", new KeyEventArgs(key));
        }

        public static void Mouse(Form form, string what, MouseButtons button, int x, int y)
        {
            Raise(form, what, new MouseEventArgs(button, 1, x, y, 0));
        }

        private static void Raise(Form form, string method, EventArgs e)
        {
            // The method is looked up on Control, so Invoke dispatches virtually to any override
            // on the form's own type.
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { e });
        }

        public static T Field<T>(object owner, string name)
        {
            // Uses BaseType because owner is a test subclass and the fields are declared on Game1;
            // GetField on the subclass would not return the base type's private fields.
            return (T)owner.GetType().BaseType.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(owner);
        }

        public static void AreNear(Vector3 expected, Vector3 actual)
        {
            float[] e = { expected.X, expected.Y, expected.Z }, a = { actual.X, actual.Y, actual.Z };
            // The tolerance is absolute below 1 and relative above it: for 200 it is 0.02, and for
            // 0.3 it is 1e-4.
            for (int i = 0; i < 3; i++)
                Assert.AreEqual(e[i], a[i], 1e-4 * Math.Max(1, Math.Abs(e[i])));
        }
    }

    /// <summary>
    /// Both game subclasses call AfterUpdate on every Update, so Run must set it before game.Run
    /// starts.
    /// </summary>
    static class UpdateHook
    {
        /// <summary>The running game's step; one game runs at a time</summary>
        public static Action AfterUpdate;
    }

    class ElmevoGame : Elmevo.Game1
    {
        protected override void Update(GameTime gameTime)
        {
            // The base update runs first, so the step sees the state this frame produced.
            base.Update(gameTime);
            UpdateHook.AfterUpdate();
        }
    }

    class MatrixGame : MatrixXna.Game1
    {
        /// <summary>
        /// Counts Update calls so the title test can compare the count with the window title.
        /// </summary>
        public int UpdateCount;
        public List<float> DrawnRows = new List<float>();

        protected override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            UpdateCount++;
            UpdateHook.AfterUpdate();
        }

        protected override void Draw(GameTime gameTime)
        {
            // Measured after the base draw, so it reflects where drawing left each column; Pos.Y
            // 700 with StartPos 100 gives 30 rows.
            base.Draw(gameTime);
            // Each glyph drawn moves its column's Pos 20 down from StartPos.
            DrawnRows = Lines().Select(line => (float)Math.Round((GetPos(line).Y - (float)line.GetType().GetProperty("StartPos").GetValue(line)) / 20)).ToList();
        }

        public IEnumerable<object> Lines()
        {
            // Lines is read from Game1 and cast item by item, so its element type need not be
            // known here.
            return GameDriver.Field<IEnumerable>(this, "Lines").Cast<object>();
        }

        public static Vector2 GetPos(object line)
        {
            // Pos is a public field on the line's own type, read without naming that type.
            return (Vector2)line.GetType().GetField("Pos").GetValue(line);
        }
    }

    [TestClass()]
    public class GamesTest
    {
        private static Action<Form> Press(Keys key, Action<Form> then = null)
        {
            // The optional action runs first, so a snapshot sees the state before this key goes
            // down, and a key released there is up before the new press.
            return form =>
            {
                then?.Invoke(form);
                GameDriver.Key(form, key, true);
            };
        }

        [TestMethod()]
        public void ElmevoStartDrawAndEscapeTest()
        {
            string title = null;
            Size size = Size.Empty;
            using (ElmevoGame game = new ElmevoGame())
            {
                GameDriver.Run(game, new Queue<Action<Form>>(new Action<Form>[]
                {
                    form => { },
                    Press(Keys.Escape, form => { title = form.Text; size = form.ClientSize; })
                }));

                Assert.AreEqual("Elmevo's Game", title);
                Assert.AreEqual(new Size(1024, 720), size);
                // After Run the fields keep the last frame's values; the ball's effect is expected
                // to carry the game's world and view matrices, and the skybox part to hold the
                // game's shader object itself.
                BasicEffect ballEffect = (BasicEffect)GameDriver.Field<Model>(game, "ball").Meshes[0].MeshParts[0].Effect;
                Assert.AreEqual(GameDriver.Field<Matrix>(game, "ball_worldMatrix"), ballEffect.World);
                Assert.AreEqual(GameDriver.Field<Matrix>(game, "viewMatrix"), ballEffect.View);
                Assert.AreSame(GameDriver.Field<Effect>(game, "skyboxShader"), GameDriver.Field<Model>(game, "skyboxMesh").Meshes[0].MeshParts[0].Effect);
            }
        }

        [TestMethod()]
        public void ElmevoCameraControlsTest()
        {
            var positions = new List<Vector3>();
            var directions = new List<Vector3>();
            using (ElmevoGame game = new ElmevoGame())
            {
                Action<Form> snapshot = form =>
                {
                    positions.Add(GameDriver.Field<Vector3>(game, "cameraPosition"));
                    directions.Add(GameDriver.Field<Vector3>(game, "cameraDirection"));
                };
                // The pointer's own moves into the new window turn the camera first; the checks
                // start once they are through.
                var steps = new Queue<Action<Form>>(new Action<Form>[] { form => { }, form => { } });
                // Each key's step releases the previous key, so exactly one key is held during
                // each Update from W to C.
                Keys previous = Keys.None;
                foreach (Keys key in new[] { Keys.W, Keys.S, Keys.A, Keys.D, Keys.Q, Keys.E, Keys.Z, Keys.C })
                {
                    // Copied per iteration so each lambda releases its own previous key instead of
                    // the loop variable's final value.
                    Keys released = previous;
                    // The snapshot comes before the release and the press, so snapshot k shows the
                    // state after key k−1 was held for one Update; snapshot 0 is taken before W.
                    steps.Enqueue(Press(key, form => { snapshot(form); if (released != Keys.None) GameDriver.Key(form, released, false); }));
                    previous = key;
                }
                steps.Enqueue(form =>
                {
                    snapshot(form);
                    GameDriver.Key(form, Keys.C, false);
                    // Moves the pointer 10 pixels right of where the game last saw it; the next
                    // step moves it 10 up.
                    GameDriver.Mouse(form, "OnMouseMove", MouseButtons.None, game.CurrentMouse.X + 10, game.CurrentMouse.Y);
                });
                steps.Enqueue(form =>
                {
                    snapshot(form);
                    GameDriver.Mouse(form, "OnMouseMove", MouseButtons.None, game.CurrentMouse.X, game.CurrentMouse.Y - 10);
                });
                steps.Enqueue(Press(Keys.Escape, snapshot));
                GameDriver.Run(game, steps);
            }

            // S, D and E undo W, A and Q, so those snapshots return to start; left is the facing
            // direction turned 90 degrees about Y.
            Vector3 start = positions[0], facing = directions[0];
            Vector3 left = Vector3.Transform(facing, Matrix.CreateRotationY(MathHelper.PiOver2));
            GameDriver.AreNear(start + facing * 5, positions[1]);        // W: forward
            GameDriver.AreNear(start, positions[2]);                     // S: back
            GameDriver.AreNear(start + left * 5, positions[3]);          // A: left
            GameDriver.AreNear(start, positions[4]);                     // D: right
            GameDriver.AreNear(start + Vector3.Up * 5, positions[5]);    // Q: up
            GameDriver.AreNear(start, positions[6]);                     // E: down
            GameDriver.AreNear(Vector3.Transform(facing, Matrix.CreateRotationY(MathHelper.ToRadians(2))), directions[7]); // Z: turn left
            // Z turns 2 degrees about Y and C turns back, so the direction returns to facing.
            GameDriver.AreNear(facing, directions[8]);                   // C: turn right
            GameDriver.AreNear(Vector3.Transform(facing, Matrix.CreateRotationY(MathHelper.ToRadians(-10))), directions[9]); // mouse 10 right
            // Mouse 10 up turns the view 10 degrees up in its own vertical plane, toward the upward
            // unit vector square to it; the pointer's first moves may have left it tilted.
            Vector3 d = directions[9];
            // h is d's horizontal length, and square is perpendicular to d within d's vertical
            // plane, with length 1 when d is a unit vector. For d = (1,0,0): h = 1 and square =
            // (0,1,0), so the expected direction is (cos 10°, sin 10°, 0).
            float h = (float)Math.Sqrt(d.X * d.X + d.Z * d.Z), up = MathHelper.ToRadians(10);
            Vector3 square = new Vector3(-d.X * d.Y / h, h, -d.Z * d.Y / h);
            GameDriver.AreNear(d * (float)Math.Cos(up) + square * (float)Math.Sin(up), directions[10]);
        }

        [TestMethod()]
        public void ElmevoFullScreenTest()
        {
            var bounds = new List<Rectangle>();
            using (ElmevoGame game = new ElmevoGame())
            {
                // The first F press is followed by a read of the window bounds and a key release.
                // The second press is followed by a read of the client area before Escape.
                GameDriver.Run(game, new Queue<Action<Form>>(new Action<Form>[]
                {
                    Press(Keys.F),
                    form => { bounds.Add(form.Bounds); GameDriver.Key(form, Keys.F, false); },
                    Press(Keys.F),
                    Press(Keys.Escape, form => bounds.Add(new Rectangle(Point.Empty, form.ClientSize))),
                }));
            }
            // Full screen is expected to cover the primary screen, and windowed mode to return to
            // a 1024x720 client area.
            Assert.AreEqual(Screen.PrimaryScreen.Bounds, bounds[0]);
            Assert.AreEqual(new Rectangle(0, 0, 1024, 720), bounds[1]);
        }

        [TestMethod()]
        public void MatrixFallDrawAndRightButtonExitTest()
        {
            var first = new List<float>();
            var second = new List<float>();
            List<float> drawnRows = null;
            using (MatrixGame game = new MatrixGame())
            {
                // The first step records every column's Y after one Update. The second records
                // them again after the next Update, keeps DrawnRows, and right-clicks at (5,5) to
                // end the game.
                GameDriver.Run(game, new Queue<Action<Form>>(new Action<Form>[]
                {
                    form => first.AddRange(game.Lines().Select(line => MatrixGame.GetPos(line).Y)),
                    form =>
                    {
                        second.AddRange(game.Lines().Select(line => MatrixGame.GetPos(line).Y));
                        drawnRows = game.DrawnRows;
                        GameDriver.Mouse(form, "OnMouseDown", MouseButtons.Right, 5, 5);
                    },
                }));
            }
            // More than 30 columns are required; each must be lower on the second read or sit
            // exactly at -1000.
            Assert.IsTrue(first.Count > 30);
            for (int i = 0; i < first.Count; i++)
                Assert.IsTrue(second[i] > first[i] || second[i] == -1000, "column " + i + " did not fall");
            // Every column is expected 30 rows below its StartPos after the last Draw.
            CollectionAssert.AreEqual(Enumerable.Repeat(30f, first.Count).ToList(), drawnRows);
        }

        [TestMethod()]
        public void MatrixTitleShowsUpdatesPerSecondTest()
        {
            int countWhenShown = 0;
            string title = null;
            using (MatrixGame game = new MatrixGame())
            {
                var steps = new Queue<Action<Form>>();
                // Declared null first so the lambda can enqueue itself.
                Action<Form> watch = null;
                watch = form =>
                {
                    // Requeues itself while the title is empty, giving one check per Update. At
                    // the first non-empty title it records the title and the Update count, then
                    // exits.
                    if (form.Text == "")
                        steps.Enqueue(watch);
                    else
                    {
                        title = form.Text;
                        countWhenShown = game.UpdateCount;
                        game.Exit();
                    }
                };
                steps.Enqueue(watch);
                GameDriver.Run(game, steps);
            }
            // The title is expected to equal the number of Updates run when it first appeared.
            Assert.AreEqual(countWhenShown.ToString(), title);
        }

        [TestMethod()]
        public void MatrixColorKeyTest()
        {
            List<XnaColor> red = null, green = null;
            using (MatrixGame game = new MatrixGame())
            {
                // Each C press is checked one Update later by copying the static myColors and
                // releasing C; the last step also calls Exit.
                GameDriver.Run(game, new Queue<Action<Form>>(new Action<Form>[]
                {
                    Press(Keys.C),
                    form => { red = MatrixXna.Game1.myColors.ToList(); GameDriver.Key(form, Keys.C, false); },
                    Press(Keys.C),
                    form => { green = MatrixXna.Game1.myColors.ToList(); GameDriver.Key(form, Keys.C, false); game.Exit(); },
                }));
            }
            // The expected lists reuse each entry's own alpha, so only RGB is checked: 120,20,20
            // after the first press and 20,120,20 after the second.
            CollectionAssert.AreEqual(red.Select(c => new XnaColor(120, 20, 20, c.A)).ToList(), red);
            CollectionAssert.AreEqual(green.Select(c => new XnaColor(20, 120, 20, c.A)).ToList(), green);
            // Alpha must be unchanged by the switch, with the last entry fully opaque.
            CollectionAssert.AreEqual(red.Select(c => c.A).ToList(), green.Select(c => c.A).ToList());
            Assert.AreEqual(255, red.Last().A);
        }

        [TestMethod()]
        public void MatrixFullScreenTest()
        {
            var bounds = new List<Rectangle>();
            using (MatrixGame game = new MatrixGame())
            {
                // An extra empty step separates the release from the second press; the windowed
                // client area is expected to be 1800x800.
                GameDriver.Run(game, new Queue<Action<Form>>(new Action<Form>[]
                {
                    Press(Keys.F),
                    form => { bounds.Add(form.Bounds); GameDriver.Key(form, Keys.F, false); },
                    form => { },
                    Press(Keys.F),
                    form => { bounds.Add(new Rectangle(Point.Empty, form.ClientSize)); GameDriver.Key(form, Keys.F, false); game.Exit(); },
                }));
            }
            Assert.AreEqual(Screen.PrimaryScreen.Bounds, bounds[0]);
            Assert.AreEqual(new Rectangle(0, 0, 1800, 800), bounds[1]);
        }
    }
}
