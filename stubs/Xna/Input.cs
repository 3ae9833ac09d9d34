// Stand-in for XNA 3.1's input: the keys held and the mouse in the game window, as its WinForms
// window reports them.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Microsoft.Xna.Framework.Input
{
    /// <summary>The keys the games use; the values are Windows' virtual-key codes, as in XNA</summary>
    public enum Keys
    {
        Escape = 27,
        A = 65, C = 67, D = 68, E = 69, F = 70, Q = 81, S = 83, W = 87, Z = 90
    }

    public enum ButtonState { Released, Pressed }

    public struct KeyboardState
    {
        private readonly int[] keysDown;

        internal KeyboardState(int[] keysDown)
        {
            this.keysDown = keysDown;
        }

        public bool IsKeyDown(Keys key)
        {
            return keysDown != null && keysDown.Contains((int)key);
        }

        public bool IsKeyUp(Keys key)
        {
            return !IsKeyDown(key);
        }
    }

    public struct MouseState
    {
        public int X { get; internal set; }
        public int Y { get; internal set; }
        public ButtonState RightButton { get; internal set; }
    }

    public static class Keyboard
    {
        public static KeyboardState GetState()
        {
            return new KeyboardState(InputState.KeysDown.ToArray());
        }
    }

    public static class Mouse
    {
        public static MouseState GetState()
        {
            return InputState.Mouse;
        }
    }

    /// <summary>What the game window has reported of the keyboard and the mouse</summary>
    internal static class InputState
    {
        internal static readonly HashSet<int> KeysDown = new HashSet<int>();
        internal static MouseState Mouse;

        internal static void Watch(Form form)
        {
            // A new game window has seen no key or button go down yet.
            KeysDown.Clear();
            Mouse = new MouseState();
            form.KeyDown += (sender, e) => KeysDown.Add(e.KeyValue);
            form.KeyUp += (sender, e) => KeysDown.Remove(e.KeyValue);
            form.Deactivate += (sender, e) => KeysDown.Clear();
            form.MouseMove += (sender, e) => { Mouse.X = e.X; Mouse.Y = e.Y; };
            form.MouseDown += (sender, e) => SetRightButton(e, ButtonState.Pressed);
            form.MouseUp += (sender, e) => SetRightButton(e, ButtonState.Released);
        }

        private static void SetRightButton(MouseEventArgs e, ButtonState state)
        {
            if (e.Button == MouseButtons.Right)
                Mouse.RightButton = state;
        }
    }
}
