/// <summary>
/// Moves a spawn point with the player and spawns cars, the two bost_nos prefabs and enemy bikes at
/// its z. Start schedules spawn_obj and runs playerselect, which picks the player bike before
/// Update begins holding the spawner distance ahead in z. Update also sweeps the spawner's x
/// between min_point and max_point. Each car spawn queues InsEnemy, which adds an enemy bike a
/// second later while fewer than four exist. Every spawned object gets the running count_ appended
/// to its name.
/// </summary>
[System.Serializable()]
public class EnemySpawn : UnityEngine.MonoBehaviour {
    
    public UnityEngine.GameObject[] cars;
    
    public UnityEngine.GameObject[] bost_nos;
    
    public UnityEngine.GameObject[] enemyBikes;
    
    public float distance;
    
    public UnityEngine.GameObject player;
    
    public float time = 1f;
    
    private bool start;
    
    public GameControl game_control;
    
    public float min_point;
    
    public float max_point;
    
    public bool increase;
    
    public float speed;
    
    public int count_;
    
    public float ab_timer;
    
    private int index;
    
    private int index2;
    
    public virtual void Start() {
        // spawn_obj first fires after 4 s and then every time seconds, read once here; the min and
        // max set next replace inspector values.
        this.InvokeRepeating("spawn_obj", 4f, this.time);
        this.StartCoroutine_Auto(this.playerselect());
        this.max_point = 14;
        this.min_point = 10;
    }
    
    public virtual System.Collections.IEnumerator playerselect() {
        yield return new UnityEngine.WaitForSeconds(0.4f);
        // Waits 0.4 s, takes bikes_ at the stored Bike_Num (0 if unset), then waits 1 s more
        // before Update may follow it.
        this.player = this.game_control.bikes_[UnityEngine.PlayerPrefs.GetInt("Bike_Num", 0)];
        yield return new UnityEngine.WaitForSeconds(1);
        this.start = true;
    }
    
    public virtual void Update() {
        if (this.increase) {
            if ((this.transform.position.x < this.max_point)) {
                UnityEngine.Vector3 pos = this.transform.position;
                // Widening phase: x rises by deltaTime times an int from 4 to 8, since the int
                // Range excludes its maximum.
                pos.x = (this.transform.position.x + (UnityEngine.Time.deltaTime * UnityEngine.Random.Range(4, 9)));
                this.transform.position = pos;
            }
            else {
                this.increase = false;
            }
        }
        else {
            if ((this.transform.position.x > this.min_point)) {
                UnityEngine.Vector3 pos = this.transform.position;
                // Return phase: the factor is 0 or 1, so x drifts back more slowly and holds still
                // on some frames.
                pos.x = (this.transform.position.x - (UnityEngine.Time.deltaTime * UnityEngine.Random.Range(0, 2)));
                this.transform.position = pos;
            }
            else {
                this.increase = true;
            }
            // ab_timer runs only during the return phase, so its 10 s between spawn_bos_nos runs
            // counts only those frames.
            if ((this.ab_timer <= 0)) {
                this.ab_timer = 10;
                this.StartCoroutine_Auto(this.spawn_bos_nos());
            }
            else {
                this.ab_timer = (this.ab_timer - UnityEngine.Time.deltaTime);
            }
        }
        if (!this.game_control.gameOver) {
            if (this.start) {
                UnityEngine.Vector3 pos = this.transform.position;
                // Keeps the spawner distance ahead of the player in z once start is set.
                pos.z = (this.player.transform.position.z + this.distance);
                this.transform.position = pos;
            }
        }
        else {
            // On game over, no further spawn_obj calls are made.
            this.CancelInvoke("spawn_obj");
        }
    }
    
    public virtual void spawn_obj() {
        // Increments before use and wraps, so with three cars the order is 1, 2, 0, 1 and cars[0]
        // is not first.
        if ((this.index < (this.cars.Length - 1))) {
            this.index = (this.index + 1);
        }
        else {
            this.index = 0;
        }
        // x is an int from 2 to 7 at the fixed height 96.82, with a -90 yaw.
        UnityEngine.GameObject obj_spawn = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(this.cars[this.index], new UnityEngine.Vector3(UnityEngine.Random.Range(2, 8), 96.82f, this.gameObject.transform.position.z), UnityEngine.Quaternion.Euler(new UnityEngine.Vector3(0, -90, 0)))));
        // Distinct names matter because EnemyBikerAI compares en_ against gameObject.name.
        obj_spawn.name = (obj_spawn.name + this.count_);
        this.count_ = (this.count_ + 1);
        this.StartCoroutine_Auto(this.InsEnemy());
    }
    
    public virtual System.Collections.IEnumerator spawn_bos_nos() {
        // bost_nos[0] spawns now and bost_nos[1] 3 s later, each at an int x from 5 to 8.
        UnityEngine.GameObject obj_spawn = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(this.bost_nos[0], new UnityEngine.Vector3(UnityEngine.Random.Range(5, 9), 96.68038f, this.gameObject.transform.position.z), UnityEngine.Quaternion.identity)));
        obj_spawn.name = (obj_spawn.name + this.count_);
        this.count_ = (this.count_ + 1);
        yield return new UnityEngine.WaitForSeconds(3);
        UnityEngine.GameObject obj_spawn2 = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(this.bost_nos[1], new UnityEngine.Vector3(UnityEngine.Random.Range(5, 9), 96.68038f, this.gameObject.transform.position.z), UnityEngine.Quaternion.identity)));
        obj_spawn2.name = (obj_spawn2.name + this.count_);
        this.count_ = (this.count_ + 1);
    }
    
    public virtual System.Collections.IEnumerator InsEnemy() {
        yield return new UnityEngine.WaitForSeconds(1);
        // Counts live EnemyBike-tagged objects one second after the car; at four or more, no bike
        // is added.
        UnityEngine.GameObject[] enemy_bikes = UnityEngine.GameObject.FindGameObjectsWithTag("EnemyBike");
        if ((enemy_bikes.Length < 4)) {
            // Same increment-then-wrap cycle as index; the bike uses the spawner's own y.
            if ((this.index2 < (this.enemyBikes.Length - 1))) {
                this.index2 = (this.index2 + 1);
            }
            else {
                this.index2 = 0;
            }
            UnityEngine.GameObject obj_spawn = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(this.enemyBikes[this.index2], new UnityEngine.Vector3(UnityEngine.Random.Range(2, 8), this.gameObject.transform.position.y, this.gameObject.transform.position.z), UnityEngine.Quaternion.Euler(new UnityEngine.Vector3(0, -90, 0)))));
            obj_spawn.name = (obj_spawn.name + this.count_);
            this.count_ = (this.count_ + 1);
        }
    }
}
