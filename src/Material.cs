/*
 * Material holds a shader, a color, a main texture, a render queue and a free-form property
 * dictionary. Setting renderQueue also records the queue value in a shared sorted list and marks
 * renderer sorting as dirty.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace V
{
    public class Material : Object
    {
        public Material(Shader shader)
        {
            this.shader = shader;
            properties = new Dictionary<string, object>();
        }
        /// <summary>
        /// The cast picks the Shader overload rather than the copy constructor, which would get a
        /// null Material.
        /// </summary>
        public Material() : this((Shader)null) { }

        public Material(Material material)
        {
            shader = material.shader;
            mainTexture = material.mainTexture;
            color = material.color;
            _renderQueue = material._renderQueue;
            // A new dictionary, so adding keys to the copy leaves the source unchanged, though
            // property values that are objects stay shared.
            properties = new Dictionary<string, object>(material.properties);
        }

        public Shader shader;

        public Dictionary<string, object> properties;

        public Color color;
        public Texture mainTexture;

        public int _renderQueue = 2000;
        /// <summary>
        /// Setting the backing _renderQueue directly skips both the shared-list registration and
        /// the dirty flag.
        /// </summary>
        public int renderQueue
        {
            set
            {
                if (!VEngineCommon.renderQueues.Contains(value))
                {
                    VEngineCommon.renderQueues.Add(value);
                    VEngineCommon.renderQueues.Sort();
                }

                _renderQueue = value;
                Renderer.sortingDirty = true;
            }

            get
            {
                return _renderQueue;
            }
        }
    }

}
