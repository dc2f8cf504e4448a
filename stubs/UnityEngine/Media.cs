// Stand-in for Unity's engine: camera, animator, particles, sound device and renderer.
// The host drives it; nothing is drawn or heard: these keep what would be shown or played, and the
// renderer's frame is blank (black).
using System.IO;
using StbImageWriteSharp;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;

        // The first active, enabled Camera on an object tagged "MainCamera".
        public static Camera main
        {
            get
            {
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
                {
                    Camera cam = go.GetComponent<Camera>();
                    if (cam != null && cam.enabled)
                        return cam;
                }
                return null;
            }
        }

        // A ray from the camera position through the viewport point (0..1 on x and y).
        public Ray ViewportPointToRay(Vector3 position)
        {
            float tan = (float)System.Math.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
            float aspect = (float)Screen.width / Screen.height;
            Vector3 local = new Vector3((position.x * 2f - 1f) * tan * aspect, (position.y * 2f - 1f) * tan, 1f);
            return new Ray(transform.position, transform.rotation * local);
        }
    }

    public class Animator : Behaviour
    {
        // The last state played.
        public string currentState { get; private set; }
        public void Play(string stateName) => currentState = stateName;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) => this.name = name;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool mute;
        // Name of the clip last started by Play or PlayOneShot (for tests).
        public string lastPlayed;

        public void Play()
        {
            if (clip == null)
                return;
            lastPlayed = clip.name;
        }

        public void PlayOneShot(AudioClip clip)
        {
            if (clip != null)
                lastPlayed = clip.name;
        }
    }

    public static class Screen
    {
        public static int width => 1280;
        public static int height => 800;
    }

    public enum TextureFormat
    {
        RGB24 = 3
    }

    // Pixels are kept as RGB bytes whatever the format.
    public class Texture2D : Object
    {
        readonly byte[] pixels;

        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            this.width = width;
            this.height = height;
            pixels = new byte[width * height * 3];
        }

        public int width { get; private set; }
        public int height { get; private set; }

        // Copies the renderer's frame, which is blank: the region becomes black.
        public void ReadPixels(Rect source, int destX, int destY)
        {
            for (int y = 0; y < (int)source.height && destY + y < height; y++)
                for (int x = 0; x < (int)source.width && destX + x < width; x++)
                {
                    int i = ((destY + y) * width + destX + x) * 3;
                    pixels[i] = pixels[i + 1] = pixels[i + 2] = 0;
                }
        }

        public void Apply()
        {
        }

        public byte[] EncodeToPNG()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                new ImageWriter().WritePng(pixels, width, height, ColorComponents.RedGreenBlue, stream);
                return stream.ToArray();
            }
        }
    }
}
