// Stand-in for UnityEngine: the view/scene layout loader (the text form of prefabs and scene placeholders).
//   name : Comp1 Comp2 !inactive      two spaces of indent per level; '#' starts a comment line.
//   name : UILabel = some text        '=' and the rest of the line: the text of the first component with a text property.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    internal static class Layout
    {
        private static readonly Dictionary<string, Type> s_types = new Dictionary<string, Type>();

        // Builds the layout as asset objects (outside the scene, no life cycle); returns the root objects.
        internal static List<GameObject> Build(string text, string source)
        {
            List<GameObject> roots = new List<GameObject>();
            List<Transform> stack = new List<Transform>();
            string[] lines = text.Replace("\r", "").Split('\n');
            for (int n = 0; n < lines.Length; n++)
            {
                string line = lines[n];
                string trimmed = line.Trim();
                if (trimmed.Length == 0 || trimmed.StartsWith("#")) continue;
                string labelText = null;
                int equals = trimmed.IndexOf('=');
                if (equals >= 0)
                {
                    labelText = trimmed.Substring(equals + 1).Trim();
                    trimmed = trimmed.Substring(0, equals).Trim();
                }
                int spaces = 0;
                while (spaces < line.Length && line[spaces] == ' ') spaces++;
                int depth = spaces / 2;
                if (depth > stack.Count) depth = stack.Count;
                if (depth > 0 && roots.Count == 0) depth = 0;

                bool inactive = false;
                List<string> tokens = new List<string>(trimmed.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries));
                while (tokens.Count > 0 && tokens[tokens.Count - 1].StartsWith("!"))
                {
                    if (tokens[tokens.Count - 1] == "!inactive") inactive = true;
                    tokens.RemoveAt(tokens.Count - 1);
                }
                string rest = string.Join(" ", tokens.ToArray());
                string name = rest;
                string[] comps = new string[0];
                int colon = rest.IndexOf(':');
                if (colon >= 0)
                {
                    name = rest.Substring(0, colon).Trim();
                    comps = rest.Substring(colon + 1).Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                }

                GameObject go = new GameObject(name, true);
                if (depth == 0) roots.Add(go);
                else
                {
                    Transform parent = stack[depth - 1];
                    go.m_transform.m_parent = parent;
                    parent.m_children.Add(go.m_transform);
                }
                stack.RemoveRange(depth, stack.Count - depth);
                stack.Add(go.m_transform);
                if (inactive) go.m_activeSelf = false;
                foreach (string c in comps)
                {
                    Type type = FindType(c);
                    if (type == null) { Debug.LogWarning("Layout " + source + ": unknown component '" + c + "' on " + name); continue; }
                    Component added = go.AddComponent(type);
                    System.Reflection.PropertyInfo textProperty = type.GetProperty("text", typeof(string));
                    if (labelText != null && textProperty != null && textProperty.CanWrite)
                    {
                        textProperty.SetValue(added, labelText, null);
                        labelText = null;
                    }
                }
            }
            return roots;
        }

        // A component type by name: the global namespace first (project scripts, NGUI), then UnityEngine.*.
        internal static Type FindType(string name)
        {
            Type found;
            if (s_types.TryGetValue(name, out found)) return found;
            LoadReferences();
            System.Reflection.Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
            foreach (System.Reflection.Assembly a in assemblies)
            {
                Type t = SafeGetType(a, name);
                if (t != null && t.Namespace == null && typeof(Component).IsAssignableFrom(t)) { found = t; break; }
            }
            if (found == null)
            {
                foreach (System.Reflection.Assembly a in assemblies)
                {
                    Type t = SafeGetType(a, "UnityEngine." + name);
                    if (t != null && typeof(Component).IsAssignableFrom(t)) { found = t; break; }
                }
            }
            if (found == null)
            {
                foreach (System.Reflection.Assembly a in assemblies)
                {
                    Type[] types;
                    try { types = a.GetTypes(); }
                    catch (System.Reflection.ReflectionTypeLoadException e) { types = e.Types; }
                    foreach (Type t in types)
                        if (t != null && t.Name == name && t.Namespace != null && t.Namespace.StartsWith("UnityEngine.") && typeof(Component).IsAssignableFrom(t)) { found = t; break; }
                    if (found != null) break;
                }
            }
            if (found != null) s_types[name] = found;
            return found;
        }

        // Loads the assemblies that the loaded ones reference (a plug-in assembly may not be loaded yet), once.
        private static bool s_referencesLoaded;

        private static void LoadReferences()
        {
            if (s_referencesLoaded) return;
            s_referencesLoaded = true;
            foreach (System.Reflection.Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                foreach (System.Reflection.AssemblyName r in a.GetReferencedAssemblies())
                {
                    try { System.Reflection.Assembly.Load(r); }
                    catch (Exception) { }
                }
        }

        private static Type SafeGetType(System.Reflection.Assembly a, string fullName)
        {
            try { return a.GetType(fullName, false); }
            catch (Exception) { return null; }
        }
    }
}
