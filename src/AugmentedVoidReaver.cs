/*
 * Reworks the Nullifier body's primary attack. Awake lengthens that skill's cooldown and hooks the
 * portal bomb state. Entering the state limits it to one bomb. Each bomb fires the usual portal
 * projectile where the ray hits, then one second later fires a projectile taken from
 * FireMultiBeamFinale at the same point.
 */
using BepInEx;
using RoR2;
using RoR2.Projectile;
using RoR2.Skills;
using UnityEngine;
using UnityEngine.AddressableAssets;
using System.Threading.Tasks;
using EntityStates.VoidRaidCrab.Weapon;

namespace AugmentedVoidReaver
{
    [BepInPlugin("com.Garbevel.AugmentedVoidReaver", "AugmentedVoidReaver", "1.0.0")]
    public class AugmentedVoidReaver : BaseUnityPlugin
    {
        /// <summary>
        /// Runs when the plugin is constructed and blocks until the prefab loads, so Awake can read
        /// it.
        /// </summary>
        private GameObject voidReaver = Addressables.LoadAssetAsync<GameObject>("RoR2/Base/Nullifier/NullifierBody.prefab").WaitForCompletion();

        public void Awake() {
            SkillDef primSkillDef = voidReaver.GetComponent<SkillLocator>().primary.skillFamily.variants[0].skillDef;

            // Scales the first primary variant's base cooldown, e.g. 4 seconds becomes 6.
            primSkillDef.baseRechargeInterval = primSkillDef.baseRechargeInterval * 1.5f;
            
            On.EntityStates.NullifierMonster.FirePortalBomb.FireBomb += FirePortalBomb_FireBomb;
            On.EntityStates.NullifierMonster.FirePortalBomb.OnEnter += FirePortalBomb_OnEnter;
        }

        private void FirePortalBomb_OnEnter(On.EntityStates.NullifierMonster.FirePortalBomb.orig_OnEnter orig, EntityStates.NullifierMonster.FirePortalBomb self) {
            // The count is static, so setting it before the original runs affects every instance
            // of this state.
            EntityStates.NullifierMonster.FirePortalBomb.portalBombCount = 1;
            orig(self);
        }

        private async void FirePortalBomb_FireBomb(On.EntityStates.NullifierMonster.FirePortalBomb.orig_FireBomb orig, EntityStates.NullifierMonster.FirePortalBomb self, Ray fireRay) {
            RaycastHit hitInfo;
            // A ray that hits no world geometry within maxDistance fires nothing.
            if (!Physics.Raycast(fireRay, out hitInfo, EntityStates.NullifierMonster.FirePortalBomb.maxDistance, LayerIndex.world.mask)) return;

            Vector3 point = hitInfo.point;
            Vector3 offset = point - self.lastBombPosition;

            // A later bomb too close to the previous one is pushed outward by the full minimum
            // distance, e.g. minimum 5 and offset 2 lands it 7 away.
            if (self.bombsFired > 0 && offset.sqrMagnitude < EntityStates.NullifierMonster.FirePortalBomb.minimumDistanceBetweenBombs * EntityStates.NullifierMonster.FirePortalBomb.minimumDistanceBetweenBombs) 
            point += offset.normalized * EntityStates.NullifierMonster.FirePortalBomb.minimumDistanceBetweenBombs;

            ProjectileManager.instance.FireProjectile(new FireProjectileInfo() {
                projectilePrefab = EntityStates.NullifierMonster.FirePortalBomb.portalBombProjectileEffect,
                position = point,
                rotation = Quaternion.identity,
                owner = self.gameObject,
                damage = self.damageStat * EntityStates.NullifierMonster.FirePortalBomb.damageCoefficient,
                force = EntityStates.NullifierMonster.FirePortalBomb.force,
                crit = self.characterBody.RollCrit()
            });

            FireProjectileInfo finale = new FireProjectileInfo() {
                projectilePrefab = ((FireMultiBeamFinale)EntityStateCatalog.InstantiateState(typeof(FireMultiBeamFinale))).projectilePrefab,
                position = point,
                owner = self.gameObject,
                damage = self.damageStat * EntityStates.NullifierMonster.FirePortalBomb.damageCoefficient,
                crit = Util.CheckRoll(self.critStat, self.characterBody.master)
            };

            // lastBombPosition is set only after this delay, so the spacing check uses the
            // previous bomb's point once its finale has fired.
            await Task.Delay(1000);

            ProjectileManager.instance.FireProjectile(finale);
            self.lastBombPosition = point;
        }
    }
}
