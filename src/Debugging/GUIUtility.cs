/*
 * Provides immediate-mode GUI helpers: separators, a five-column selection grid, integer and float
 * text fields, and reflection-driven editors for an object's properties. Each helper returns the
 * value from the current GUI pass, and the caller must store it to keep an edit. DrawProperties
 * reads each writable property of a supported type, draws a matching field through IntField,
 * FloatField, a toggle or a text field, and writes the value back only when it changed.
 */
using System;
using System.Reflection;
using UnityEngine;

namespace elbeRo.Debugging
{
    public static class GUIUtility
    {
        /// <summary>
        /// Shared 1x1 grey texture, built on first use; Apply uploads the pixel that SetPixel set.
        /// </summary>
        static Texture2D lineTex = null;

        /// <summary>
        /// size is the line thickness in pixels; the line stretches along its length.
        /// </summary>
        public static void DrawSeparator(bool vertical = false, float size=2)
        {
            if (lineTex == null)
            {
                // Create line
                lineTex = new Texture2D(1, 1);
                lineTex.SetPixel(0, 0, Color.grey);
                lineTex.Apply();
            }

            if (!vertical)
            {
                // Horizontal line
                GUILayout.Box(string.Empty, "label", GUILayout.ExpandWidth(true), GUILayout.Height(size));
            }
            else
            {
                // Vertical line
                GUILayout.Box(string.Empty, "label", GUILayout.ExpandHeight(true), GUILayout.Width(size));
            }

            // An empty box reserves the layout space, then the texture is painted over the
            // rectangle it took.
            var rect = GUILayoutUtility.GetLastRect();
            GUI.DrawTexture(rect, lineTex);
        }

        /// <summary>
        /// Returns null for a null or empty list. An empty selection, or one matching no item,
        /// selects the first item. Matching ignores case, so "red" selects "Red". With seven items
        /// the grid has two rows, of five and two.
        /// </summary>
        public static string DrawList(string[] list, string selection, params GUILayoutOption[] options)
        {
            if (list != null && list.Length > 0)
            {
                var index = 0;
                if (string.IsNullOrEmpty(selection))
                {
                    selection = list[0];
                }

                if (!string.IsNullOrEmpty(selection))
                {
                    for (var i = 0; i < list.Length; i++)
                    {
                        if (selection.Equals(list[i], StringComparison.OrdinalIgnoreCase))
                        {
                            index = i;
                            break;
                        }
                    }
                }

                index = GUILayout.SelectionGrid(index, list, 5, options);
                return list[index];
            }

            return null;
        }

        /// <summary>
        /// The field always shows value.ToString(), so text that does not parse, such as "" or
        /// "12a", keeps the old value and the field reverts on the next pass.
        /// </summary>
        public static int IntField(string label, int value){
            int result = value;
            GUILayout.Label(label);
            var text = GUILayout.TextField(value.ToString());
            if (!int.TryParse(text, out result)) {
                result = value;
            }

            return result;
        }

        /// <summary>
        /// The same options are applied to both the label and the text field.
        /// </summary>
        public static int IntField(string label, int value, GUIStyle labelStyle, GUIStyle textFieldStyle, params GUILayoutOption[] options){
            int result = value;
            GUILayout.Label(label, labelStyle, options);
            var text = GUILayout.TextField(value.ToString(), textFieldStyle, options);
            if (!int.TryParse(text, out result)) {
                result = value;
            }

            return result;
        }

        /// <summary>
        /// Parsing and ToString both use the current culture. Text that parses but formats
        /// differently, such as a trailing decimal point, is redrawn as the formatted number.
        /// </summary>
        public static float FloatField(string label, float value)
        {
            float result = value;
            GUILayout.Label(label);
            var text = GUILayout.TextField(value.ToString());
            if (!float.TryParse(text, out result))
            {
                result = value;
            }

            return result;
        }

        public static float FloatField(string label, float value, GUIStyle labelStyle, GUIStyle textFieldStyle, params GUILayoutOption[] options)
        {
            float result = value;
            GUILayout.Label(label, labelStyle, options);
            var text = GUILayout.TextField(value.ToString(), textFieldStyle, options);
            if (!float.TryParse(text, out result))
            {
                result = value;
            }

            return result;
        }

        /// <summary>
        /// By default, only public instance properties declared on the object's own type are shown.
        /// Read-only properties, and properties not of type int, float, bool or string, get an
        /// empty horizontal row.
        /// </summary>
        public static void DrawProperties(object obj, BindingFlags bindingAttr = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public){
            PropertyInfo[] properties = obj.GetType().GetProperties(bindingAttr);
            foreach (var property in properties) {
                GUILayout.BeginHorizontal();
                if (property.CanWrite) {
                    var value = property.GetValue(obj, null);

                    if (property.PropertyType == typeof(int)) {
                        var changed = IntField(property.Name, (int)value);
                        // Setters run only on a real change, not on every GUI pass.
                        if (changed != (int)value) {
                            property.SetValue(obj, changed, null);
                        }
                    } else if (property.PropertyType == typeof(float)) {
                        var changed = FloatField(property.Name, (float)value);
                        if (changed != (float)value) {
                            property.SetValue(obj, changed, null);
                        }
                    } else if (property.PropertyType == typeof(bool)) {
                        var changed = GUILayout.Toggle((bool)value, property.Name);
                        if (changed != (bool)value) {
                            property.SetValue(obj, changed, null);
                        }
                    } else if (property.PropertyType == typeof(string)) {
                        GUILayout.Label(property.Name);
                        var changed = GUILayout.TextField((string)value);
                        if (changed != (string)value) {
                            property.SetValue(obj, changed, null);
                        }
                    }
                }
                GUILayout.EndHorizontal();
            }
        }

        /// <summary>
        /// Same as the unstyled overload, but labels, text fields and toggles use the given styles;
        /// no layout options are passed on.
        /// </summary>
        public static void DrawProperties(object obj, GUIStyle labelStyle, GUIStyle textFieldStyle, GUIStyle toggleStyle, BindingFlags bindingAttr = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public){
            PropertyInfo[] properties = obj.GetType().GetProperties(bindingAttr);
            foreach (var property in properties) {
                GUILayout.BeginHorizontal();
                if (property.CanWrite) {
                    var value = property.GetValue(obj, null);

                    if (property.PropertyType == typeof(int)) {
                        var changed = IntField(property.Name, (int)value, labelStyle, textFieldStyle);
                        if (changed != (int)value) {
                            property.SetValue(obj, changed, null);
                        }
                    } else if (property.PropertyType == typeof(float)) {
                        var changed = FloatField(property.Name, (float)value, labelStyle, textFieldStyle);
                        if (changed != (float)value) {
                            property.SetValue(obj, changed, null);
                        }
                    } else if (property.PropertyType == typeof(bool)) {
                        var changed = GUILayout.Toggle((bool)value, property.Name, toggleStyle);
                        if (changed != (bool)value) {
                            property.SetValue(obj, changed, null);
                        }
                    } else if (property.PropertyType == typeof(string)) {
                        GUILayout.Label(property.Name, labelStyle);
                        var changed = GUILayout.TextField((string)value, textFieldStyle);
                        if (changed != (string)value) {
                            property.SetValue(obj, changed, null);
                        }
                    }
                }
                GUILayout.EndHorizontal();
            }
        }
    }
}
