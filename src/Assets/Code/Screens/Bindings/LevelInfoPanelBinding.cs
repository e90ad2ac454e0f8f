/*
 * Hands out the level info panel's play and close buttons and sets its title to the world's label
 * for the chosen level's number.
 */
using Assets.Code.Models;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Code.Screens.Bindings {
  public class LevelInfoPanelBinding : MonoBehaviour {
    [SerializeField] Text title;
    [SerializeField] GameObject _playButton, _closeButton;

    public GameObject playButton => _playButton;
    public GameObject closeButton => _closeButton;

    public void setLevel(LevelId levelId, WorldModel world) =>
      title.text = world.binding.getLevelLabel((LevelNumber) levelId);
  }
}
