#:project ../src/AugmentedVoidReaver.csproj
using EntityStates.NullifierMonster;
using UnityEngine;

new AugmentedVoidReaver.AugmentedVoidReaver().Awake();
new FirePortalBomb { aimRay = new Ray { origin = new(0, 10, 0), direction = new(0, -1, 0) }, damageStat = 20 }.OnEnter();
await Task.Delay(1500);
foreach (var info in RoR2.Projectile.ProjectileManager.instance.fired)
    Console.WriteLine($"{info.projectilePrefab.name} at {info.position}, damage {info.damage}");
