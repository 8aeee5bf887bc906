// Part of the plain stand-in for Unity's engine API: Renderer (its materials, shared or instanced, and sorting).
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class Renderer : Component
    {
        Material[] m_Materials = new Material[0];
        readonly HashSet<Material> m_Instances = new HashSet<Material>();

        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }

        // The materials as assigned (the assets, shared with other renderers).
        public Material[] sharedMaterials
        {
            get => (Material[])m_Materials.Clone();
            set => m_Materials = (Material[])value.Clone();
        }

        // This renderer's own materials: on first access each shared one is replaced by a copy of it.
        public Material[] materials
        {
            get
            {
                for (int i = 0; i < m_Materials.Length; i++)
                {
                    Material shared = m_Materials[i];
                    if (shared && !m_Instances.Contains(shared))
                    {
                        m_Materials[i] = new Material(shared) { name = shared.name + " (Instance)" };
                        m_Instances.Add(m_Materials[i]);
                    }
                }
                return (Material[])m_Materials.Clone();
            }
            set => sharedMaterials = value;
        }

        public Material sharedMaterial
        {
            get => m_Materials.Length > 0 ? m_Materials[0] : null;
            set
            {
                if (m_Materials.Length == 0) m_Materials = new Material[1];
                m_Materials[0] = value;
            }
        }

        public Material material
        {
            get
            {
                Material[] instances = materials;
                return instances.Length > 0 ? instances[0] : null;
            }
            set => sharedMaterial = value;
        }
    }
}
