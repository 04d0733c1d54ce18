/*
 * Checks the promo buttons of ads_game and the routing of menu_weapon_buy's weapon buttons, each
 * test on a fresh Scene after a frame.
 */
using UnityEngine;
using Xunit;

public class ShopTests
{
	Scene scene = new Scene ();

	[Fact]
	public void PromoButton_AddsMoneyOpensItsOwnUrlAndStaysHiddenAtTheNextStart ()
	{
		Scene.Play (0.1f);
		Assert.True (scene.ads.game_button [0].activeSelf && scene.ads.game_button [1].activeSelf);
		// Promo 1 pays 100, hides itself and is remembered: an ads_game started later hides button
		// 1 but shows 0, whose URL must differ from this one.
		scene.ads.button_game (1);
		string secondUrl = Application.openedURL;
		Assert.Equal (100, PlayerPrefs.GetInt ("pl_m"));
		Assert.False (scene.ads.game_button [1].activeSelf);

		ads_game again = new GameObject ("Ads").AddComponent<ads_game> ();
		again.game_button = new GameObject[] { new GameObject ("Button_Game_0"), new GameObject ("Button_Game_1") };
		Scene.Play (0.1f);
		Assert.True (again.game_button [0].activeSelf);
		Assert.False (again.game_button [1].activeSelf);
		again.button_game (0);
		Assert.NotNull (secondUrl);
		Assert.NotEqual (Application.openedURL, secondUrl);
	}

	[Fact]
	public void WeaponButton_RoutesOnTheNextFrame_AndAnewAfterTheMissingGunsAreBought ()
	{
		menu_weapon_buy shop = scene.shop;
		GameObject[] panels = { shop.Panel_bank, shop.StarterKit_Panel, shop.Ammo_Panel, shop.Weapon_Panel };
		Scene.Play (0.1f);
		// Reopens the menu panels, presses a weapon id and checks that panels switch only on the
		// next frame, leaving the bank and the expected panel as the only ones shown.
		void Press (int id, GameObject open)
		{
			shop.Panel_gun.SetActive (true);
			shop.Panel_Main_Menu.SetActive (true);
			shop.Panel_Buttons.SetActive (true);
			shop.id_weapon_button (id);
			Assert.True (shop.Panel_gun.activeSelf);
			Scene.Play (0.1f);
			foreach (GameObject panel in panels) Assert.Equal (panel == shop.Panel_bank || panel == open, panel.activeSelf);
			Assert.False (shop.Panel_gun.activeSelf || shop.Panel_Main_Menu.activeSelf || shop.Panel_Buttons.activeSelf || shop.Money_Panel.activeSelf);
		}

		// With only gun 3 owned its button opens the starter kit; once guns 0 to 6 are owned it
		// opens ammo, while unowned gun 7 opens the weapon panel.
		PlayerPrefs.SetInt ("buy_gun_3", 1);
		Press (3, shop.StarterKit_Panel);
		for (int i = 0; i < 7; i++) PlayerPrefs.SetInt ("buy_gun_" + i, 1);
		Press (3, shop.Ammo_Panel);
		Press (7, shop.Weapon_Panel);
	}
}
