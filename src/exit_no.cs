/*
 * Clicking no calls exit_game.setShowFlip, which slides the shown dialog out.
 */
using UnityEngine;

public class exit_no : xUIButton {

  void onClick(){
    exit_game.setShowFlip();
  }
}
