using UnityEngine;

/// <summary>
/// Lives across level loads and holds the RPG and the UI adapter; its Start is the game's launch.
/// </summary>
public class GameManager : MonoBehaviour {
  public RPG rpg;
  public UIAdapter ui;

  void Awake() {
    DontDestroyOnLoad(gameObject);
    rpg = new RPG();
    ui = new UniversalUIAdapter();
  }

  void Start() {
    ui.PaintMenuAtApartment();
  }

  void OnLevelWasLoaded(int level) {
    ui.LevelWasLoaded();
  }

  public void QuitMatchAndGoToApartment() {
    ui.PaintMenuAtApartment();
  }

  public void ShowOfferwall() {
    AdNetwork.ShowOfferwall();
  }

  public void ShowChartboostMaybe() {
    AdNetwork.ShowInterstitial();
  }
}
