/*
 * Holds one enemy's tuning values as public fields on a Unity component with no methods of its
 * own, so each value is serialized and edited per prefab in the Inspector. Most fields carry a
 * CNName attribute with a display label.
 */
using UnityEngine;

public class EnemyAttr : MonoBehaviour {

    [CNName("伤害")]
    public float _damage;
    [CNName("攻击间隔")]
    public float _attackRate;
    [CNName("移动速度")]
    public float _walkSpeed;
    [CNName("生命值")]
public float _hp;
    [CNName("基础积分")]
    public int score;

    public float _score;
    
    public int _lootCash;

    [CNName("左手攻击碰撞")]
    public Collider leftHandCollider;
    [CNName("右手攻击碰撞")]
    public Collider rightHandCollider;

    [CNName("绘制侦查范围")]public bool drawPath;

    [CNName("头部碰撞")]
    public Collider headCollider;

    [CNName("头部网格")]
    public GameObject headObject;

    [CNName("爆头喷血")]
    public GameObject _headBloodParticle;

    [CNName("激怒速度")]
    public float _angeryWalkSpeed;
    [CNName("激怒动画速度")]
    public float _angeryAniSpeed;
    [CNName(0, 1, "激怒血量阈值")]
    public float _angeryPercent;
    [CNName(0, 1, "激怒概率")]
    public float _angeryProbability;

    [CNName("受伤动画数量")]
    public int hurtAniNum;
    [CNName("死亡动画数量")]
    public int deadAniNum;
    [CNName("攻击动画数量")]
    public int attackAniNum;
    [CNName("移动动画数量")]
    public int walkAniNum;

    [CNName("身体宽度半径")]
    public float bodyRadius;
    [CNName("攻击范围")]
    public float _attackRange = 0.05f;

    /// <summary>
    /// Header and Space only group and separate fields visually in the Inspector and change no
    /// stored values.
    /// </summary>
    [Header("油桶僵尸属性")]
    [Space(15)]
    [SerializeField]
    [CNName("投掷距离")]
    public float attackRadius = 10;
    [Header("自爆")]
    [Space(15)]
    [SerializeField]
    [CNName("上身mesh")]
    public GameObject upMesh;
    [CNName("爆炸特效")]
    public GameObject particleEffect;
    [CNName("油桶根节点")]
    public GameObject jerrican;
}
