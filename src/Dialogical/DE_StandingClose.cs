/*
 * Dialogue event that closes in on a standing position in the dialogue scene by moving the camera
 * rig there and playing a camera animation.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Dialogical
{
    [Serializable]
    public class DE_StandingClose : DialogueEvent
    {
        [SerializeField]
        public int PositionClose = 0;

        public override string returnName()
        {
            return "3D 스탠딩 클로즈 : " + PositionClose;
        }

        /// <summary>
        /// This method contains no yield, so its moves run as soon as EventOn is called, not when
        /// the returned coroutine is stepped. It targets the first grandchild of
        /// Positions[PositionClose], which must exist.
        /// </summary>
        public override IEnumerator EventOn()
        {
            DialogueSceneMain.Inst.SMove.Move(DialogueSceneMain.Inst.Positions[PositionClose].GetChild(0).GetChild(0).position);
            DialogueSceneMain.Inst.SMove.Rotate(DialogueSceneMain.Inst.Positions[PositionClose].GetChild(0).GetChild(0).rotation);
            DialogueSceneMain.Inst.MainCamera.GetComponent<Animator>().Play("CameraMove1");
            return base.EventOn();
        }
    }
}
