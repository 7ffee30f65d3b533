using UnityEngine;

/// <summary>
/// Registers what a Unity build would hold: scene 1 (the panel, the 3D shop, the carousel and the
/// document viewer), scene 2 (the wiring walkthrough) and the prefabs that Resources.Load finds.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Engine.RegisterScene(1, Scene1);
		Engine.RegisterScene(2, Wiring.Build);
		Screens.RegisterPrefabs();
		Shop.RegisterPrefabs();
	}

	// The screens come before "code", so their Start runs before MainUI.Start hides them; the preset
	// editor after it, since its Start reads the defaults that MainUI.Start seeds.
	static void Scene1()
	{
		Shop.Build();
		Screens.Build();
		Shop.BuildCode();
		Screens.BuildPresetEditor();
	}
}
