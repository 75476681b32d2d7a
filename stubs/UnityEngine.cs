// A plain stand-in for the Unity engine, not the engine: only the members that the script and its
// host (example/Program.cs) call, so that the script runs outside Unity.
using System.Reflection;

namespace UnityEngine.Audio { }

namespace UnityEngine
{
    public enum PrimitiveType { Cube }
    public enum FFTWindow { BlackmanHarris }

    public record struct Color(float r, float g, float b);

    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 one => new(1, 1, 1);
        public static Vector3 up => new(0, 1, 0);
        public static Vector3 forward => new(0, 0, 1);
        public static Vector3 right => new(1, 0, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
    }

    public static class Mathf
    {
        public static float Log(float f) => MathF.Log(f);
        public static float Max(float a, float b) => MathF.Max(a, b);
        public static float PingPong(float t, float length) => length - MathF.Abs(t - MathF.Floor(t / (2 * length)) * 2 * length - length);
    }

    public static class Time { public static float time, deltaTime; }
    public static class Cursor { public static bool visible = true; }

    public static class AudioListener
    {
        // The spectrum that the host last gave the listener.
        public static float[] spectrum = { };

        public static void GetSpectrumData(float[] samples, int channel, FFTWindow window)
        {
            for (int i = 0; i < samples.Length; i++)
                samples[i] = i < spectrum.Length ? spectrum[i] : 0;
        }
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
    }

    public class MonoBehaviour : Component { }

    public class Transform : Component
    {
        public Vector3 position, localScale = Vector3.one;
        public List<Transform> children = new();
        public void SetParent(Transform parent) => parent.children.Add(this);
    }

    public class Material
    {
        public Color color;
        public void SetColor(string name, Color value) => color = value;
    }

    public class Renderer : Component
    {
        private Material shared, own;
        // Reading gives this renderer its own copy of the material that was set on it.
        public Material material
        {
            get => own ??= shared == null ? null : new Material { color = shared.color };
            set { shared = value; own = null; }
        }
    }

    public class GameObject
    {
        private readonly List<Component> components = new();
        public readonly Transform transform;

        public GameObject() => transform = AddComponent<Transform>();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            var g = new GameObject();
            g.AddComponent<Renderer>();
            return g;
        }

        // Calls the named method, public or not, on each component, as the engine calls Start and Update.
        public void SendMessage(string name)
        {
            foreach (var c in components)
                c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, null);
        }
    }
}
