using UnityEngine;

/// <summary>
/// Shown after a preset was picked on Preset_man_override: names the preset whose levels the lights
/// now have. The lights are left as the preset set them.
/// </summary>
public class Preset_Manual_Clck : MonoBehaviour
{
	private MainUI mainCls;
	/// <summary>
	/// Holds "Btn_Back".
	/// </summary>
	public GameObject[] btns;
	public UILabel lbl_heading, lbl_presetName, lbl_back;
	public SmartLocTutorial smartLoc;

	void Start()
	{
		mainCls = GameObject.Find("code").GetComponent<MainUI>();
		for (int i = 0; i < btns.Length; i++)
		{
			UIEventListener.Get(btns[i].gameObject).onClick += btnClick;
		}
	}

	void btnClick(GameObject obj)
	{
		switch (obj.name)
		{
		case "Btn_Back":
			// A staff log-in goes back the way it came: to the presets, whose Back leads to the keypad.
			bool staff = !mainCls.getStoreData["Password_Screen"].activeObj.GetComponent<passwrd_screen>().adminLogin;
			string back = staff ? "Preset_man_override_Screen" : mainCls.getStoreData["Preset_manual_Click_Screen"].previousScreenVal;
			mainCls.getStoreData["Preset_manual_Click_Screen"].activeObj.SetActive(false);
			mainCls.getStoreData[back].activeObj.SetActive(true);
			mainCls.activePanel = mainCls.getStoreData[back].activeObj;
			if (staff)
				mainCls.activePanel.GetComponent<Preset_man_override>().updateBackScreen("Password_Screen");
			else
				mainCls.activePanel.GetComponent<adv_user_screen>().translateLabels();
			break;
		}
	}

	/// <summary>
	/// index is the preset number 1 to 8 that Preset_man_override passes to intializePresetGrp.
	/// </summary>
	public void updatePresetName(string name, int index)
	{
		lbl_presetName.text = name;
		lbl_heading.text = smartLoc.languageManager.GetTextValue("Str.preset_manual");
		lbl_back.text = smartLoc.languageManager.GetTextValue("Str.back");
	}
}
