/*
 * Checks the plugin against the stubs after one Awake, by reading a loaded prefab's recharge or
 * the shots a portal-bomb state leaves in the shared projectile list.
 */
using UnityEngine;
using UnityEngine.AddressableAssets;
using Xunit;

public class PluginTests
{
    static PluginTests() => new AugmentedVoidReaver.AugmentedVoidReaver().Awake();

    static string[] Fire(Vector3 direction) {
        var state = new EntityStates.NullifierMonster.FirePortalBomb { aimRay = new() { origin = new(0, 10, 0), direction = direction } };
        state.OnEnter();
        state.characterBody = null;
        System.Threading.Thread.Sleep(1500);
        // The projectile list is static and shared by every test, so only shots owned by this
        // state's game object are kept.
        return RoR2.Projectile.ProjectileManager.instance.fired.FindAll(p => p.owner == state.gameObject).ConvertAll(p => p.projectilePrefab.name + p.position).ToArray();
    }

    [Fact]
    public void LoadingSlowsThePrimaryRecharge() {
        var prefab = Addressables.LoadAssetAsync<GameObject>("RoR2/Base/Nullifier/NullifierBody.prefab").WaitForCompletion();
        // The stub prefab starts at 10, so Awake is expected to have raised it to 15.
        Assert.Equal(15, prefab.GetComponent<RoR2.SkillLocator>().primary.skillFamily.variants[0].skillDef.baseRechargeInterval);
    }

    [Fact]
    public void AVolleyFiresOneBombThenAFinaleBlastAtItsPoint() {
        // From (0, 10, 0) along (1, -1, 0) the stub raycast meets y = 0 at t = 10, giving (10, 0,
        // 0); one bomb is expected although portalBombCount is 3.
        Assert.Equal(new[] { "PortalBomb(10, 0, 0)", "FinaleBlast(10, 0, 0)" }, Fire(new(1, -1, 0)));
    }

    [Fact]
    public void ABombAimedUpFiresNothing() {
        // Aimed up, t is -10, so the stub raycast misses.
        Assert.Empty(Fire(new(0, 1, 0)));
    }
}
