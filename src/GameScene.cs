using System.Collections.Generic;
using UnityEngine;

namespace Zombie3D
{
    public class GameScene
    {
        public PlayingState PlayingState { get; set; }
        public int EndLessTotalScore { get; set; }
        public Player GetPlayer() { return default; }
        public BaseCameraScript GetCamera() { return default; }
        public LevelTarget GetLevelTarget() { return default; }
        public EndlessModeCtrl GetEndlessCtrl() { return default; }
        public void StopAllEnemy() { }
        public void EnablePlayer(bool enable) { }
        public void DoRevive() { }
        public void ClearPlayerBuff() { }
        public void ResetWaveScore() { }
    }
}
