/*
 * Puts the static ResourceMgr label lookups behind an ILocalizer instance; every member forwards
 * straight to ResourceMgr and the class holds no state of its own.
 */
using BusinessObjects.Localization;
using BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.GUI;

namespace BusinessObjects.Bridges.Plugin.CWM.Relational.OWB
{
    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = false)]
    [Localizer("ResourceMgr")]
    internal sealed class ResourceMgrLocalizer : ILocalizer
    {
        public string GetLabel(ResourceMgr.eKeys key) { return ResourceMgr.GetLabel(key); }

        public string GetLabel(int key) { return ResourceMgr.GetLabel(key); }

        /// <summary>
        /// Count fetches the whole key array from ResourceMgr on each read and returns its length.
        /// </summary>
        public int Count { get { return ResourceMgr.GetKeys().Length; } }

        public string[] GetKeys() { return ResourceMgr.GetKeys(); }

        public string GetLabel(string key) { return ResourceMgr.GetLabel(key); }
        public string GetLabelKey(ResourceMgr.eKeys key) { return ResourceMgr.GetLabelKey(key); }
    }
}
