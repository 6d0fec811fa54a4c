/*
 * Pairs a UI resource path with a flag for caching that UI.
 */
using UnityEngine;
using UI;

namespace UI
{
    public class UIData {
        public string Path;
        public bool IsCache;

        public UIData(string path, bool isCache) {
            Path = path;
            IsCache = isCache;
        }
    }
}
