/*
 * Displays a mesh supplied from outside, not one generated by UGUI. OnPopulateMesh leaves the
 * generated geometry empty, and sharedMesh is handed to the CanvasRenderer in Rebuild's PreRender
 * pass and again in every Update. Setting texture marks the material dirty so the canvas picks up
 * the change.
 */
using UnityEngine;
using UnityEngine.UI;

using TextureMesh = UnityEngine.Mesh;

namespace DragonBones
{
    /// <summary>
    /// - DragonBone UGUI support MeshRenderer component, use only Mesh display animation.
    /// </summary>
    [DisallowMultipleComponent]
    [ExecuteInEditMode]
    [RequireComponent(typeof(CanvasRenderer))]
    [RequireComponent(typeof(RectTransform))]
    public class UnityUGUIDisplay : MaskableGraphic
    {
        /// <summary>
        /// - Set the mesh for UGUI to display.
        /// </summary>
        [HideInInspector]
        public TextureMesh sharedMesh;

        private Texture _Texture;

        #region Inherited Members
        public override Texture mainTexture
        {
            get
            {
                // Unity's object truth test sends a null or destroyed texture to the material's
                // own texture.
                return _Texture ? _Texture : material.mainTexture;
            }
        }
        #endregion

        /// <summary>
        /// - Main texture.
        /// </summary>
        public Texture texture
        {
            get
            {
                return _Texture;
            }
            set
            {
                // Assigning the same texture returns early and skips a material rebuild.
                if (_Texture == value)
                {
                    return;
                }

                _Texture = value;
                SetMaterialDirty();
            }
        }

        protected override void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
        }

        public override void Rebuild(CanvasUpdate update)
        {
            base.Rebuild(update);

            // A culled renderer gets no mesh from Rebuild.
            if (canvasRenderer.cull)
            {
                return;
            }

            if (update == CanvasUpdate.PreRender)
            {
                canvasRenderer.SetMesh(sharedMesh);
            }
        }

        private void Update()
        {
            // Reassigned every frame, without Rebuild's cull check or canvas update phase.
            canvasRenderer.SetMesh(sharedMesh);
        }
    }
}
