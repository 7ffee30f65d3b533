using UnityEngine;

/// <summary>
/// Scene 2, the wiring walkthrough that `loading` plays: three cameras, the wires it reveals
/// through their material's _Cutoff, six blinking areas, the sensor, the home button and "code"
/// with the music.
/// </summary>
public static class Wiring
{
	public static void Build()
	{
		AudioSource music = new GameObject("code").AddComponent<AudioSource>();
		loading l = new GameObject("loading").AddComponent<loading>();
		l.audios = new AudioClip[] { new AudioClip("intro"), new AudioClip("wiring_loop") };
		music.clip = l.audios[0];
		l.Ui_Root = new GameObject("Ui_Root"); Shop.Label("loadingTxt", l.Ui_Root, "Loading...");
		l.homeBtn = Shop.Sprite("homeBtn", null, "home", false).gameObject;
		l.Cam = Cam("Main Camera", true, "cam_anim1", "cam_anim2", "cam_anim3"); l.Cam2 = Cam("Camera2", true, "cam2_anim"); l.Cam3 = Cam("Camera3", false);
		l.cam3_bgTexture = Shop.Go("cam3_bgTexture", null, false); l.cam3_bgTexture.AddComponent<UITexture>();
		l.blinkWire = Wire("blinkWire"); l.blueWireBlink = Wire("blueWireBlink", false);
		l.wire1_1stPart = Wire("wire1_1stPart"); l.wire1_2ndPart = Wire("wire1_2ndPart"); l.wire2_1stPart = Wire("wire2_1stPart"); l.wire2_2ndPart = Wire("wire2_2ndPart");
		l.wire3_1stPart = Wire("wire3_1stPart"); l.wire3_2ndPart = Wire("wire3_2ndPart"); l.wire4_1stPart = Wire("wire4_1stPart"); l.wire4_2ndPart = Wire("wire4_2ndPart");
		l.wire5_1stPart = Wire("wire5_1stPart"); l.wire5_2ndPart = Wire("wire5_2ndPart"); l.wire6_1stPart = Wire("wire6_1stPart"); l.wire6_2ndPart = Wire("wire6_2ndPart");
		l.wire_WareHouse = Wire("wire_WareHouse"); l.wire_InputController = Wire("wire_InputController"); l.wire2 = Wire("wire2");
		l.sensor_wire = Wire("sensor_wire"); l.IpContr_wire = Wire("IpContr_wire");
		l.sensor = Shop.Go("sensor"); l.sensor.AddComponent<MeshRenderer>().material.color = Color.white;
		l.wareHouseArea = Area("wareHouseArea");
		// Wires 1 to 6 light areas 0 to 5; each area's lights blink while it is shown.
		l.areas = new GameObject[6];
		for (int i = 0; i < 6; i++) l.areas[i] = Area("area" + (i + 1));
	}

	static Camera Cam(string name, bool active, params string[] clips)
	{
		GameObject go = Shop.Go(name, null, active);
		Camera c = go.AddComponent<Camera>();
		if (clips.Length == 0) return c;
		go.AddComponent<CameraFade>();
		Animation a = go.AddComponent<Animation>();
		foreach (string clip in clips) a.AddClip(new AnimationClip(), clip);
		return c;
	}

	// A wire starts hidden: _Cutoff 1, revealed as loading lowers it to 0.
	static GameObject Wire(string name, bool active = true)
	{
		GameObject go = Shop.Go(name, null, active);
		go.AddComponent<MeshRenderer>().material.SetFloat("_Cutoff", 1f);
		return go;
	}

	static GameObject Area(string name)
	{
		GameObject go = Shop.Go(name, null, false);
		for (int j = 1; j <= 2; j++) Shop.Go("Light" + j, go).AddComponent<Light>().intensity = 2.3f;
		return go;
	}
}
