using UnityEngine;

namespace DragonBones
{
    /// <summary>
    /// Texture data for Unity; the constructor creates an empty instance.
    /// </summary>
    public class UnityTextureData: TextureData
    {
        /// <summary>
        /// @language zh_CN
        /// - 创建一个空的贴图数据实例。
        /// </summary>
        public UnityTextureData()
        {
        }
    }

}
