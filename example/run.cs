/*
 * Runs the plugin's Awake, enters a portal-bomb state aimed straight down from height 10, waits,
 * then prints each projectile fired.
 */
#:project ../src/AugmentedVoidReaver.csproj
new AugmentedVoidReaver.AugmentedVoidReaver().Awake();
new EntityStates.NullifierMonster.FirePortalBomb { aimRay = new() { origin = new(0, 10, 0), direction = new(0, -1, 0) } }.OnEnter();
await Task.Delay(1500);
foreach (var info in RoR2.Projectile.ProjectileManager.instance.fired)
    Console.WriteLine($"{info.projectilePrefab.name} at {info.position}");
