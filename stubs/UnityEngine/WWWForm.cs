// Part of the plain stand-in for Unity's engine API: WWWForm, the fields of a form, sent url-encoded.
using System;
using System.Globalization;
using System.Text;

namespace UnityEngine
{
    public class WWWForm
    {
        readonly StringBuilder m_Fields = new StringBuilder();

        public void AddField(string fieldName, string value)
        {
            if (m_Fields.Length > 0) m_Fields.Append('&');
            m_Fields.Append(Uri.EscapeDataString(fieldName)).Append('=').Append(Uri.EscapeDataString(value));
        }

        public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString(CultureInfo.InvariantCulture));

        public byte[] data => Encoding.UTF8.GetBytes(m_Fields.ToString());
    }
}
