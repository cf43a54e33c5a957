/*
 * Asset holding an icon, a title, a loaded-layout flag, and sections of heading, body text and
 * link fields.
 */
using UnityEngine;
using System;

public class ReadmeVE2 : ScriptableObject {
    public Texture2D icon;
    public string title;
    public Section[] sections;
    public bool loadedLayout;

    [Serializable]
    public class Section {
        public string heading, text, linkText, url;
        
        
    }
    
    
}
