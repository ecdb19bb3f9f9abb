// Stand-in for the Unity engine's SerializeField (see README): marks a private field as set from outside, as the editor would.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }
}
