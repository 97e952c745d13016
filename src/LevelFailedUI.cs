/*
 * A failure panel that relies only on the click handling it inherits from BaseUI.
 */
using UnityEngine;

public class LevelFailedUI : BaseUI {



    void Start()
    {
    }
}
