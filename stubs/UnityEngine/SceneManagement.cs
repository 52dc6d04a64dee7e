// Stand-in for the Unity engine, which can't be had here: in place of scene files, the host
// registers a builder for each scene name.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Each builder lays out its scene's objects when Application.LoadLevel loads that name.
        /// </summary>
        public static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
    }
}
