// Plain stand-in for the game, MMHOOK, BepInEx and Unity.
using System;
using System.Collections.Generic;
using RoR2;
using RoR2.Skills;
using UnityEngine;

namespace BepInEx
{
    public class BepInPlugin : Attribute
    {
        public BepInPlugin(string guid, string name, string version) { }
    }

    public class BaseUnityPlugin
    {
    }
}

namespace UnityEngine
{
    public class GameObject(params object[] components)
    {
        public string name;
        public T GetComponent<T>() => (T)Array.Find(components, c => c is T);
    }

    public struct Vector3(float x, float y, float z)
    {
        public float x = x, y = y, z = z;
        public float sqrMagnitude => x * x + y * y + z * z;
        public Vector3 normalized => sqrMagnitude > 0 ? this * (1 / MathF.Sqrt(sqrMagnitude)) : this;
        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
        public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
        public override string ToString() => $"({x}, {y}, {z})";
    }

    public struct Quaternion
    {
        public static Quaternion identity;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
    }

    public struct RaycastHit
    {
        public Vector3 point;
    }

    public static class Physics
    {
        /// <summary>
        /// Ignores layerMask and hits only the plane y = 0, unlike Unity, which casts against
        /// colliders in the masked layers.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask) {
            float t = -ray.origin.y / ray.direction.y;
            hit = new() { point = ray.origin + ray.direction * t };
            return t >= 0 && t * t * ray.direction.sqrMagnitude <= maxDistance * maxDistance;
        }
    }
}

namespace UnityEngine.AddressableAssets
{
    public class AsyncOperationHandle<T>(T result)
    {
        public T WaitForCompletion() => result;
    }

    public static class Addressables
    {
        static Dictionary<object, object> assets = new() { ["RoR2/Base/Nullifier/NullifierBody.prefab"] = new GameObject(new SkillLocator {
            primary = new() { skillFamily = new() { variants = new[] { new SkillFamily.Variant { skillDef = new() { baseRechargeInterval = 10 } } } } }
        }) };

        public static AsyncOperationHandle<T> LoadAssetAsync<T>(object key) => new((T)assets[key]);
    }
}

namespace RoR2
{
    public class SkillLocator
    {
        public GenericSkill primary;
    }

    public class GenericSkill
    {
        public SkillFamily skillFamily;
    }

    public class CharacterBody
    {
        public float crit;
        public object master;
        public bool RollCrit() => Util.CheckRoll(crit, master);
    }

    public struct LayerIndex
    {
        public static LayerIndex world;
        public int mask;
    }

    public static class EntityStateCatalog
    {
        /// <summary>
        /// Ignores stateType and always returns a FireMultiBeamFinale, unlike the game's catalog,
        /// which builds the state type it is given.
        /// </summary>
        public static object InstantiateState(Type stateType) => new EntityStates.VoidRaidCrab.Weapon.FireMultiBeamFinale { projectilePrefab = new() { name = "FinaleBlast" } };
    }

    public static class Util
    {
        /// <summary>
        /// Ignores master, unlike the game, which adjusts the roll by that master's luck.
        /// </summary>
        public static bool CheckRoll(float percentChance, object master) => new Random().NextDouble() * 100 < percentChance;
    }
}

namespace RoR2.Skills
{
    public class SkillDef
    {
        public float baseRechargeInterval;
    }

    public class SkillFamily
    {
        public Variant[] variants;

        public struct Variant
        {
            public SkillDef skillDef;
        }
    }
}

namespace RoR2.Projectile
{
    public struct FireProjectileInfo
    {
        public GameObject projectilePrefab, owner;
        public Vector3 position;
        public Quaternion rotation;
        public float damage, force;
        public bool crit;
    }

    public class ProjectileManager
    {
        public static ProjectileManager instance = new();
        public List<FireProjectileInfo> fired = new();

        public void FireProjectile(FireProjectileInfo info) {
            lock (fired) fired.Add(info);
        }
    }
}

namespace EntityStates.NullifierMonster
{
    using Hook = On.EntityStates.NullifierMonster.FirePortalBomb;

    public class FirePortalBomb
    {
        public static int portalBombCount = 3;
        public static float maxDistance = 1000, minimumDistanceBetweenBombs = 5, damageCoefficient = 1, force;
        public static GameObject portalBombProjectileEffect = new() { name = "PortalBomb" };
        public GameObject gameObject = new();
        public CharacterBody characterBody = new();
        public float damageStat, critStat;
        public Vector3 lastBombPosition;
        public int bombsFired;
        public Ray aimRay;

        public void OnEnter() {
            Hook.OnEnter?.Invoke(self => { for (; self.bombsFired < portalBombCount; self.bombsFired++) self.FireBomb(self.aimRay); }, this);
        }

        /// <summary>
        /// The orig passed to a FireBomb hook does nothing here, while the game's FireBomb raycasts
        /// and fires a portal bomb itself.
        /// </summary>
        public void FireBomb(Ray fireRay) => Hook.FireBomb?.Invoke((self, ray) => { }, this, fireRay);
    }
}

namespace EntityStates.VoidRaidCrab.Weapon
{
    public class FireMultiBeamFinale
    {
        public GameObject projectilePrefab;
    }
}

namespace On.EntityStates.NullifierMonster
{
    using Self = global::EntityStates.NullifierMonster.FirePortalBomb;

    public static class FirePortalBomb
    {
        public delegate void orig_OnEnter(Self self);
        public delegate void orig_FireBomb(Self self, Ray fireRay);
        public static Action<orig_OnEnter, Self> OnEnter;
        public static Action<orig_FireBomb, Self, Ray> FireBomb;
    }
}
