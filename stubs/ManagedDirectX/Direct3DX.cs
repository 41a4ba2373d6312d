// Stand-in for Managed DirectX 1.1 Direct3DX (Microsoft.DirectX.Direct3DX.dll), namespace
// Microsoft.DirectX.Direct3D: Effect, EffectHandle, Font and Sprite. The effect reads its file and
// knows its techniques, passes and parameters but runs no shader; fonts draw nothing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;

namespace Microsoft.DirectX.Direct3D
{
    [Flags]
    public enum ShaderFlags { None = 0 }

    [Flags]
    public enum DrawTextFormat { Left = 0, Center = 1, NoClip = 256 }

    /// <summary>Names a technique or parameter of an effect.</summary>
    public class EffectHandle
    {
        internal readonly string Name;

        private EffectHandle(string _name)
        {
            Name = _name;
        }

        public static EffectHandle FromString(string name)
        {
            return new EffectHandle(name);
        }

        public static implicit operator EffectHandle(string name)
        {
            return new EffectHandle(name);
        }
    }

    /// <summary>
    /// An effect file: its techniques (with their pass counts) and its global parameters. Setting an
    /// unknown technique or parameter throws, as the runtime does.
    /// </summary>
    public class Effect : IDisposable
    {
        private readonly Dictionary<string, int> m_Techniques = new Dictionary<string, int>();
        private readonly Dictionary<string, object> m_Parameters = new Dictionary<string, object>();
        private string m_Technique;

        private Effect(string source)
        {
            foreach (Match t in Regex.Matches(source, @"\btechnique\s+(\w+)\s*\{"))
            {
                int depth = 0, end = t.Index + t.Length - 1;
                for (; end < source.Length; end++)
                {
                    if (source[end] == '{') { depth++; }
                    if (source[end] == '}' && --depth == 0) { break; }
                }
                m_Techniques[t.Groups[1].Value] = Regex.Matches(source.Substring(t.Index, end - t.Index), @"\bpass\b").Count;
                if (m_Technique == null) { m_Technique = t.Groups[1].Value; }
            }
            foreach (Match p in Regex.Matches(source, @"^(?:uniform\s+)?(?:float[1-4]?|int|bool|texture)\s+(\w+)\s*[;=:<]", RegexOptions.Multiline))
            {
                m_Parameters[p.Groups[1].Value] = null;
            }
            if (m_Techniques.Count == 0) { throw new Direct3DXException("The effect has no technique."); }
        }

        /// <summary>Reads the effect from a file; the path is a Windows one (.\Shaders\DemoShader.fx), as Direct3DX takes.</summary>
        public static Effect FromFile(Device device, string sourceDataFile, object preprocessorDefines, object includeFile, ShaderFlags flags, object pool)
        {
            sourceDataFile = sourceDataFile.Replace('\\', Path.DirectorySeparatorChar);
            if (!File.Exists(sourceDataFile)) { throw new Direct3DXException("Effect file not found: " + sourceDataFile); }
            return new Effect(File.ReadAllText(sourceDataFile));
        }

        public EffectHandle Technique
        {
            get { return EffectHandle.FromString(m_Technique); }
            set
            {
                if (!m_Techniques.ContainsKey(value.Name)) { throw new Direct3DXException("No technique " + value.Name); }
                m_Technique = value.Name;
            }
        }

        private void Set(EffectHandle parameter, object value)
        {
            if (!m_Parameters.ContainsKey(parameter.Name)) { throw new Direct3DXException("No parameter " + parameter.Name); }
            m_Parameters[parameter.Name] = value;
        }

        public void SetValue(EffectHandle parameter, int value) { Set(parameter, value); }
        public void SetValue(EffectHandle parameter, float value) { Set(parameter, value); }
        public void SetValue(EffectHandle parameter, Vector4 value) { Set(parameter, value); }
        public void SetValue(EffectHandle parameter, BaseTexture value) { Set(parameter, value); }

        /// <summary>Starts the current technique and returns its number of passes.</summary>
        public int Begin(int flags)
        {
            return m_Techniques[m_Technique];
        }

        public void BeginPass(int pass) { }
        public void EndPass() { }
        public void End() { }
        public void Dispose() { }
    }

    /// <summary>Batches sprites; the program only passes null for it.</summary>
    public class Sprite
    {
    }

    /// <summary>A font for drawing text on the device.</summary>
    public class Font : IDisposable
    {
        private readonly System.Drawing.Font m_Font;

        public Font(Device device, System.Drawing.Font font)
        {
            m_Font = font;
        }

        /// <summary>Draws nothing; returns the height of the text's lines.</summary>
        public int DrawText(Sprite sprite, string text, Rectangle rect, DrawTextFormat format, Color color)
        {
            return m_Font.Height * (text.Split('\n').Length);
        }

        public void Dispose() { }
    }
}
