// Stand-in for the Unity engine: placeholder until the engine stand-in fills this assembly.
namespace UnityEngine { }
