// Stand-in for XNA 3.1's graphics, which is not rebuilt: nothing is rendered. Clear fills the game
// window with the colour; models, effects and sprites take what the games hand them and draw nothing.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace Microsoft.Xna.Framework.Graphics
{
    public enum DepthFormat { Depth24 }
    public enum ShaderProfile { PS_2_0, VS_2_0 }
    public enum SurfaceFormat { Bgr32 }
    public enum SpriteBlendMode { AlphaBlend }

    public struct Viewport
    {
        public int Width { get; internal set; }
        public int Height { get; internal set; }
    }

    public class GraphicsDevice
    {
        private readonly GraphicsDeviceManager manager;
        private readonly Form form;

        internal GraphicsDevice(GraphicsDeviceManager manager, Form form)
        {
            this.manager = manager;
            this.form = form;
        }

        /// <summary>The back buffer's size</summary>
        public Viewport Viewport
        {
            get { return new Viewport { Width = manager.PreferredBackBufferWidth, Height = manager.PreferredBackBufferHeight }; }
        }

        /// <summary>
        /// This stub paints the window background with the colour, unlike XNA, which clears the
        /// back buffer.
        /// </summary>
        public void Clear(Color color)
        {
            form.BackColor = color.ToDrawingColor();
        }
    }

    public class SpriteFont
    {
        private SpriteFont() { }
    }

    public class SpriteBatch
    {
        public SpriteBatch(GraphicsDevice graphicsDevice) { }
        public void Begin(SpriteBlendMode blendMode) { }
        /// <summary>
        /// This stub draws no text, unlike XNA.
        /// </summary>
        public void DrawString(SpriteFont spriteFont, string text, Vector2 position, Color color) { }
        public void End() { }
    }

    public class TextureCube
    {
        private TextureCube() { }
    }

    public class EffectParameter
    {
        internal object Value;

        public void SetValue(object value)
        {
            Value = value;
        }
    }

    public class EffectPass
    {
        internal EffectPass() { }
    }

    public class EffectTechnique
    {
        internal EffectTechnique()
        {
            Passes = new ReadOnlyCollection<EffectPass>(new[] { new EffectPass() });
        }

        public ReadOnlyCollection<EffectPass> Passes { get; private set; }
    }

    public class EffectParameterCollection
    {
        private readonly Dictionary<string, EffectParameter> parameters = new Dictionary<string, EffectParameter>();

        public EffectParameter this[string name]
        {
            get
            {
                EffectParameter parameter;
                if (!parameters.TryGetValue(name, out parameter))
                    parameters[name] = parameter = new EffectParameter();
                return parameter;
            }
        }
    }

    /// <summary>A blank effect: one technique of one pass, and the parameters that are named</summary>
    public class Effect
    {
        protected Effect()
        {
            CurrentTechnique = new EffectTechnique();
            Parameters = new EffectParameterCollection();
        }

        public EffectTechnique CurrentTechnique { get; private set; }
        public EffectParameterCollection Parameters { get; private set; }
    }

    public class BasicEffect : Effect
    {
        internal BasicEffect() { }

        public Matrix World { get; set; }
        public Matrix View { get; set; }
        public Matrix Projection { get; set; }

        public void EnableDefaultLighting() { }
    }

    public class ModelMeshPart
    {
        internal ModelMeshPart() { }

        public Effect Effect { get; set; }
    }

    public class ModelMesh
    {
        private readonly ModelMeshPart[] parts;

        internal ModelMesh(params ModelMeshPart[] parts)
        {
            this.parts = parts;
            MeshParts = new ReadOnlyCollection<ModelMeshPart>(parts);
        }

        public ReadOnlyCollection<ModelMeshPart> MeshParts { get; private set; }

        /// <summary>The effects of the mesh's parts</summary>
        public IEnumerable<Effect> Effects
        {
            get
            {
                foreach (ModelMeshPart part in parts)
                    yield return part.Effect;
            }
        }

        /// <summary>
        /// This stub renders nothing, unlike XNA.
        /// </summary>
        public void Draw() { }
    }

    /// <summary>A blank model: one mesh of one part with a BasicEffect</summary>
    public class Model
    {
        private Model()
        {
            Meshes = new ReadOnlyCollection<ModelMesh>(new[] { new ModelMesh(new ModelMeshPart { Effect = new BasicEffect() }) });
        }

        public ReadOnlyCollection<ModelMesh> Meshes { get; private set; }
    }
}
