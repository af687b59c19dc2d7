/*
 * Clicking yes calls Application.Quit, which Unity ignores inside the editor.
 */
using UnityEngine;

public class exit_yes : xUIButton {

  void onClick(){
    Application.Quit();
  }
}
