// Stand-in for the DragonBones runtime: it reads the skeleton and atlas JSON from Resources and
// builds armature objects on the engine stand-in. There is no mesh deformation or drawing here.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;

namespace DragonBones
{
    public abstract class TextureData { }

    public class UnityFactory
    {
        public static readonly UnityFactory factory = new UnityFactory();

        readonly Dictionary<string, string[]> armatures = new Dictionary<string, string[]>();

        /// <summary>Keeps the armatures of the skeleton JSON with their animation names.</summary>
        public void LoadDragonBonesData(string path)
        {
            var json = Load(path);
            if (json == null) return;
            foreach (var armature in json.Value.GetProperty("armature").EnumerateArray())
            {
                this.armatures[armature.GetProperty("name").GetString()] =
                    armature.GetProperty("animation").EnumerateArray().Select(a => a.GetProperty("name").GetString()).ToArray();
            }
        }

        /// <summary>Reads the atlas JSON and loads the image that it names; a missing image is logged.</summary>
        public void LoadTextureAtlasData(string path)
        {
            var json = Load(path);
            if (json == null) return;
            string image = Path.GetFileNameWithoutExtension(json.Value.GetProperty("imagePath").GetString());
            if (Resources.Load<Sprite>(Path.Combine(Path.GetDirectoryName(path), image)) == null) Debug.LogError("DragonBones: no atlas image " + image);
        }

        static JsonElement? Load(string path)
        {
            var asset = Resources.Load<TextAsset>(path);
            if (asset != null) return JsonDocument.Parse(asset.text).RootElement;
            Debug.LogError("DragonBones: no data at " + path);
            return null;
        }

        /// <summary>A new object with the armature, or null when the armature is not loaded.</summary>
        public UnityArmatureComponent BuildArmatureComponent(string armatureName)
        {
            if (!this.armatures.TryGetValue(armatureName, out var names))
            {
                Debug.LogError("DragonBones: armature " + armatureName + " is not loaded");
                return null;
            }
            var component = new GameObject(armatureName).AddComponent<UnityArmatureComponent>();
            component.animation = new Animation(names);
            return component;
        }
    }

    public class UnityArmatureComponent : MonoBehaviour
    {
        public int sortingOrder;
        public Animation animation;

        internal override string Describe() => "armature, playing " + this.animation.lastAnimationName;
    }

    public class Animation
    {
        readonly string[] names;

        internal Animation(string[] names) => this.names = names;

        /// <summary>The animation that is playing.</summary>
        public string lastAnimationName { get; private set; }

        public void Play(string animationName)
        {
            if (this.names.Contains(animationName)) this.lastAnimationName = animationName;
            else Debug.LogError("DragonBones: no animation " + animationName);
        }
    }
}
