using UnityEngine;

namespace Zombie3D
{
    /// <summary>
    /// An enemy driven by its EnemyAttr: it walks straight at the player and, once within
    /// _attackRange, hits for _damage every _attackRate seconds. It waits while the level is not
    /// being played. An elite has twice the HP; E_TANK is the boss.
    /// </summary>
    public class Enemy : MonoBehaviour
    {
        public EnemyType enemyType;
        public bool isElite;
        public EnemyAttr attr;

        protected float hp;
        protected float lastAttackTime;
        protected StringParamDelegate onDie;
        protected GameScene gameScene;

        /// <summary>
        /// onDieCallBack gets the enemy's name when it dies.
        /// </summary>
        public void Init(EnemyType type, bool elite, StringParamDelegate onDieCallBack)
        {
            enemyType = type;
            isElite = elite;
            onDie = onDieCallBack;
            attr = GetComponent<EnemyAttr>();
            hp = isElite ? attr._hp * 2 : attr._hp;
            lastAttackTime = Time.time;
            gameScene = GameApp.GetInstance().GetGameScene();
            gameScene.AddEnemy(this);
        }

        public void Update()
        {
            if (gameScene.PlayingState != PlayingState.GamePlaying)
            {
                return;
            }
            Player player = gameScene.GetPlayer();
            if (Vector3.Distance(transform.position, player.transform.position) > attr._attackRange)
            {
                transform.position = Vector3.MoveTowards(transform.position, player.transform.position, attr._walkSpeed * Time.deltaTime);
            }
            else if (Time.time - lastAttackTime >= attr._attackRate)
            {
                lastAttackTime = Time.time;
                player.OnHit(attr._damage);
            }
        }

        public void OnHit(float damage, bool isHeadShot)
        {
            if (hp <= 0)
            {
                return;
            }
            hp -= damage;
            if (hp <= 0)
            {
                OnDie(isHeadShot);
            }
        }

        /// <summary>
        /// Reports the kill (a headshot if the last hit was one) to the level counters, the daily
        /// tasks, the mission, the scene and the spawner, then goes away.
        /// </summary>
        private void OnDie(bool isHeadShot)
        {
            Singleton<DynamicData>.Instance.AddKillNum(isHeadShot, enemyType == EnemyType.E_TANK);
            Singleton<DailyTaskMgr>.Instance.AddDailyTaskNum(DailyTask.KILL_ZOMBIE, addNum: 1);
            if (isHeadShot)
            {
                Singleton<DailyTaskMgr>.Instance.AddDailyTaskNum(DailyTask.HEADSHOT, addNum: 1);
            }
            Singleton<DailyTaskMgr>.Instance.SaveDailyTaskRecorder();
            Singleton<MissionMgr>.Instance.SetEnemyDie(enemyType);
            gameScene.RemoveEnemy(this);
            if (gameScene.OnEnemyKilled != null)
                gameScene.OnEnemyKilled(this);
            if (onDie != null)
                onDie(name);
            Destroy(gameObject);
        }
    }
}
