// Stand-in for the native renderer that hosts the library, which is not here: it plays the host's
// part for one frame per line of standard input and prints what it would draw, and no more.
using System;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using V;

namespace Example {
    /// <summary>
    /// Moves its object along x by the Horizontal axis each frame.
    /// </summary>
    class Mover : MonoBehaviour {
        public Mover(GameObject g) : base(g) { }

        public override void Update() {
            transform.position = transform.position + Vector3.right * Input.GetAxis("Horizontal");
        }
    }

    static class Program {
        /// <summary>
        /// Each line is one frame; its words are the KeyCode names held down during it.
        /// </summary>
        static void Main() {
            Shader.shaders["Unlit"] = new Shader(0, 0, 0, 0);
            var glass = new GameObject("Glass");
            new MeshRenderer(glass).sharedMaterial = new Material(Shader.Find("Unlit")) { renderQueue = 3000 };
            var player = new GameObject("Player");
            new MeshRenderer(player).sharedMaterial = new Material(Shader.Find("Unlit")) { renderQueue = 2000 };
            new Mover(player);

            Time.Start();
            Input.InitInput();
            foreach (var behaviour in VEngineCommon.behaviors) behaviour.Awake();
            foreach (var behaviour in VEngineCommon.behaviors) behaviour.Start();

            IntPtr keyboard = Marshal.AllocHGlobal(256);
            string line;
            while ((line = Console.ReadLine()) != null) {
                for (int i = 0; i < 256; i++) Marshal.WriteByte(keyboard, i, 0);
                foreach (var word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
                    Marshal.WriteByte(keyboard, Input.KeyCodeToD_Index(Enum.Parse<KeyCode>(word)), 0x80);

                Input.UpdateInput(new VDraw { keyboardState = keyboard });
                Time.Update();
                foreach (var behaviour in VEngineCommon.behaviors) behaviour.MasterUpdate();
                foreach (var behaviour in VEngineCommon.behaviors) behaviour.LateUpdate();
                Renderer.UpdateSort();

                var p = player.transform.position;
                Console.WriteLine(string.Format(CultureInfo.InvariantCulture,
                    "frame {0}: Horizontal {1}, Player at ({2}, {3}, {4}), draw order: {5}",
                    Time.frameCount, Input.GetAxis("Horizontal"), p.x, p.y, p.z,
                    string.Join(", ", VEngineCommon.renderers.Select(r => r.name))));
            }
            Marshal.FreeHGlobal(keyboard);
        }
    }
}
