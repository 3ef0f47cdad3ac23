// Stand-in for the Unity engine: the plain asset kinds (TextAsset, AudioClip, Font, ScriptableObject) and Ping.
using System;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] data;
        public TextAsset() : this("") { }
        public TextAsset(string text) { data = Encoding.UTF8.GetBytes(text ?? ""); }
        internal TextAsset(byte[] bytes) { data = bytes ?? new byte[0]; }
        public byte[] bytes => data;
        public string text => Encoding.UTF8.GetString(data);
        public override string ToString() => text;
    }

    public sealed class AudioClip : Object
    {
        public float length { get; internal set; }
    }

    public class Font : Object
    {
        public Font() { }
        public Font(string name) { this.name = name; }
    }

    public class ScriptableObject : Object
    {
        /// <summary>
        /// Unity runs Awake and OnEnable on the new instance, but this stub only constructs it and
        /// sets its name to empty.
        /// </summary>
        public static ScriptableObject CreateInstance(Type type)
        {
            var o = (ScriptableObject)Activator.CreateInstance(type, true);
            o.name = "";
            return o;
        }
    }

    // ICMP echo to a host: isDone and time (ms, -1 on failure) fill in when the reply comes.
    public sealed class Ping
    {
        public string ip { get; }
        public bool isDone { get; private set; }
        public int time { get; private set; } = -1;
        public Ping(string address)
        {
            ip = address;
            System.Threading.Tasks.Task.Run(() =>
            {
                try
                {
                    using var p = new System.Net.NetworkInformation.Ping();
                    var r = p.Send(address, 2000);
                    if (r.Status == System.Net.NetworkInformation.IPStatus.Success) time = (int)r.RoundtripTime;
                }
                catch (Exception) { }
                isDone = true;
            });
        }
    }
}
