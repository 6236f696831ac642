/*
 * Holds one named axis value for the touch controls, optionally negated, with a name that keeps
 * its serialized setting.
 */
using UnityEngine;

namespace TouchControlsKit
{
    [System.Serializable]
    public sealed class Axis
    {
        public bool inverse;
        public bool enabled = true;

        [SerializeField] private string name = string.Empty;

        internal float value { get; private set; }

        public Axis(string m_Name)
        {
            // A name already set through serialization wins over the constructor argument.
            name = name == string.Empty ? m_Name : name;
        }

        public string Name
        {
            get { return name; }
            set
            {
                if (name == value || value == string.Empty)
                    return;

                name = value;
            }
        }

        internal void SetValue(float m_value)
        {
            // With inverse set, 0.5 is stored as -0.5.
            this.value = inverse ? -m_value : m_value;
        }
    }
}
