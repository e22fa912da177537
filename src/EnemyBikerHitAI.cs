/// <summary>
/// Holds the hit_ flag that EnemyBikerAI reads and clears; the four public methods only set it,
/// with the left and right variants acting identically.
/// </summary>
[System.Serializable()]
public class EnemyBikerHitAI : UnityEngine.MonoBehaviour {
    
    public bool hit_;
    
    public virtual void Start() {
    }
    
    public virtual void Update() {
    }
    
    public virtual void HitEnemyLeft() {
        this.hit_ = true;
    }
    
    public virtual void HitEnemyRight() {
        this.hit_ = true;
    }
    
    public virtual void HitEnemyLeftFalse() {
        this.hit_ = false;
    }
    
    public virtual void HitEnemyRightFalse() {
        this.hit_ = false;
    }
}
