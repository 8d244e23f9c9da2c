/*
 * Drives one animal as a per-frame state machine. Update sends each frame to one handler chosen by
 * CurrentState. Each handler runs a one-time entry block when LastState differs from CurrentState,
 * then its per-frame logic, which may set CurrentState for the next frame. Idle and Roam switch on
 * timers and poll a sight check gated by PlayerInRange. Chase hands movement to a NavMeshAgent,
 * while Roam and Flee push a CharacterController forward. GetHit, called from outside, applies
 * damage and picks chase, flee or death; the Dead state spawns a respawner and disables this
 * component.
 */
using UnityEngine;
using System.Collections.Generic;

public class AnimalBrain : MonoBehaviour {

    public enum MoveSettings { LandOnly, WaterOnly, LandOrWater };
    /// <summary>
    /// Update has no case for None; IdleState writes it into LastState so that its entry block runs
    /// again on the next frame.
    /// </summary>
    public enum CurrentStates { None, Idle, Roam, Flee, Chase, Attack, Dead };
    /// <summary>
    /// ChaseAttackWhenHit reacts only through GetHit; ChaseAttackWhenSee also chases when
    /// PlayerRaycast sees the player; Flee flees in both cases.
    /// </summary>
    public enum ChaseFleeTypes { ChaseAttackWhenHit, ChaseAttackWhenSee, Flee };

    public string AnimalName = "animal";
    public string AnimalRespawnName="Spawned_Animal";

    public GameObject AnimalSpawner;
    public MoveSettings MovementType;

    [Header("Movement Settings")]
    public float WalkSpeed = 6.0f;
    public float RunSpeed = 8.0f;
    /// <summary>
    /// Downward acceleration in units per second squared, subtracted from moveDirection.y on each
    /// non-chase MoveAnimal call.
    /// </summary>
    private float gravity = 20.0f;

    public string WalkAnimation;
    public string RunAnimation;
    public string DeathAnimation;
    [Header("Animation Settings")]
    public List<string> IdleAnimations = new List<string>();
    public List<string> AttackAnimations = new List<string>();
    Animation myAnimations;

    [Header("State Settings")]
    public ChaseFleeTypes AgroType;
    public CurrentStates CurrentState;
    /// <summary>
    /// Starts equal to the Idle state that Start assigns, so the first IdleState call skips its
    /// entry block and plays no idle animation until LastState next differs.
    /// </summary>
    public CurrentStates LastState = CurrentStates.Idle;

    [Header("Variables")]
    public int CurrentEnergy = 100;
    public int MaxEnergy = 100;

    float nextChangeEnergyTime;
    float nextRunTime;
    /// <summary>
    /// Set when running was refused, so that the run animation is replayed once, when full speed
    /// comes back.
    /// </summary>
    bool wasWalkingWhenShouldBeRunning;

    private Vector3 moveDirection = Vector3.zero;
    private CharacterController myController;
    /// <summary>
    /// Time of the next Idle/Roam decision roll; it starts at 0, so the first Idle frame rolls at
    /// once.
    /// </summary>
    private float nextTimeToChange;
    private float nextTimeChangeDirection;
    /// <summary>
    /// One deadline shared by Chase and Flee; each entry into either state re-rolls it to 6–15
    /// seconds ahead.
    /// </summary>
    private float timeToStopChaseFlee;

    //pathfinding
    private Transform pathfindingTarget;
    private UnityEngine.AI.NavMeshAgent pathfindingAgent;
    /// <summary>
    /// Written by RandomPoint: 0.25 s ahead when the player stands on the NavMesh, 1 s ahead
    /// otherwise.
    /// </summary>
    private float nextPathfindTime;

    //Agro
    public bool PlayerInRange;
    /// <summary>
    /// AnimalView's trigger sets and clears PlayerInRange; PlayerRaycast does nothing while it is
    /// false.
    /// </summary>
    private Transform playerTransform;
    private float nextPlayerRaycastTime;

    //combat
    [Header("Combat Settings")]
    public int MaxHealth = 100;
    public int CurrentHealth = 100;
    public float AttackDistance = 1.0f;
    public float AttackTime = 1.5f;
    public int AttackDamageAmount = 5;
    private float nextAttackTime;
    private PlayerCombat playersCombat;
    /// <summary>
    /// Read once on death: when false, this object is highlighted and the action button is
    /// refreshed.
    /// </summary>
    public bool wasShotDead;

    void Start()
    {
        myController = GetComponent<CharacterController>();
        myAnimations = GetComponent<Animation>();
        // Looks up the Player-tagged object and caches its transform and PlayerCombat for every
        // later distance check and attack.
        playerTransform = GameObject.FindWithTag("Player").transform;
        playersCombat = GameObject.FindWithTag("Player").GetComponent<PlayerCombat>();
        pathfindingAgent = GetComponent<UnityEngine.AI.NavMeshAgent>();

        CurrentState = CurrentStates.Idle;
        // Energy is first adjusted one second after Start.
        nextChangeEnergyTime = Time.time + 1.0f;
    }

    void Update() {
        // Only one handler runs per frame, and a state it sets takes effect on the next frame.
        // Once DeadState disables this component, Update is no longer called.
        switch (CurrentState) {
            case CurrentStates.Idle:
                IdleState();
                break;
            case CurrentStates.Roam:
                RoamState();
                break;
            case CurrentStates.Flee:
                FleeState();
                break;
            case CurrentStates.Chase:
                ChaseState();
                break;
            case CurrentStates.Attack:
                AttackState();
                break;
            case CurrentStates.Dead:
                DeadState();
                break;
        }

    }

    private void IdleState()
    {

        if (LastState != CurrentState)
        {
          
            LastState = CurrentState;
            // Clears the chase target, so MoveAnimal's Chase branch has nothing to follow until
            // ChaseState sets it again.
            pathfindingTarget = null;
            // The integer Random.Range excludes Count, so any index from 0 to Count−1 can come
            // out.
            myAnimations.Play(IdleAnimations[Random.Range(0,IdleAnimations.Count)]);
        }
        if (Time.time > nextTimeToChange)
        {
            // The integer Random.Range gives 0–99, so random < 50 is a 50% chance to start
            // roaming.
            float random = Random.Range(0, 100);
            if (random < 50)
            {

                CurrentState = CurrentStates.Roam;

            }
            else
            {
                // Staying idle: resetting LastState makes the entry block run on the next frame
                // and pick a new idle animation.
                LastState = CurrentStates.None;
            }
            // The next roll is 5–30 seconds ahead. The sight check runs only on frames that do not
            // roll.
            nextTimeToChange = Time.time + Random.Range(5.0f, 30.0f);
        } else {
            PlayerRaycast();
        }

        DoEnergy();

    }

    private void RoamState()
    {

        if (LastState != CurrentState)
        {
            LastState = CurrentState;
            myAnimations.Play(WalkAnimation);
        }

        // Walks at WalkSpeed along the current facing.
        MoveAnimal(false);

        if (Time.time > nextTimeChangeDirection)
        {
            // A random turn of up to 90° either way, repeated every 1–6 seconds.
            transform.Rotate(0, Random.Range(-90.0f, 90.0f), 0);
            nextTimeChangeDirection = Time.time + Random.Range(1.0f, 6.0f);
        }

        if (Time.time > nextTimeToChange)
        {
            float random = Random.Range(0, 100);
            // Values 0–64 of 0–99 give a 65% chance to go back to Idle; otherwise the animal roams
            // for another 5–30 seconds.
            if (random < 65)
            {
                CurrentState = CurrentStates.Idle;
            }
            nextTimeToChange = Time.time + Random.Range(5.0f, 30.0f);
        } else {
            PlayerRaycast();
        }

        DoEnergy();
    }

    private void FleeState()
    {

        if (LastState != CurrentState)
        {

            LastState = CurrentState;

            myAnimations.Play(RunAnimation);

            // Turn to face straight away from the player.
            float rotation = Quaternion.LookRotation(transform.position - playerTransform.position).eulerAngles.y - transform.eulerAngles.y;
            // rotation is the away-from-player yaw minus the current yaw, so rotating by it lands
            // on the away yaw. For example, facing 30° with the away direction at 200° gives a
            // 170° turn.
            transform.Rotate(0, rotation, 0 * Time.deltaTime);

            // The first random swerve waits 3–7 seconds, so the animal runs straight away for a
            // while; the flight ends 6–15 seconds after entry.
            nextTimeChangeDirection = Time.time + Random.Range(3.0f, 7.0f);
            timeToStopChaseFlee = Time.time + Random.Range(6.0f, 15.0f);
        }

        MoveAnimal(true);

        if (Time.time > nextTimeChangeDirection)
        {
            transform.Rotate(0, Random.Range(-90.0f, 90.0f), 0);
            nextTimeChangeDirection = Time.time + Random.Range(1.0f, 6.0f);
        }

        // Flee ends only on this timer, whatever the player's distance.
        if (Time.time > timeToStopChaseFlee)
        {
            CurrentState = CurrentStates.Idle;
        }

        DoEnergy();
    }

    private void ChaseState()
    {

        if (LastState != CurrentState)
        {
            LastState = CurrentState;

            myAnimations.Play(RunAnimation);

            // Entry turns the agent on, sets the target that MoveAnimal checks for null, and
            // resumes the agent.
            pathfindingAgent.enabled = true;
            pathfindingTarget = playerTransform;
            pathfindingAgent.Resume();

            timeToStopChaseFlee = Time.time + Random.Range(6.0f, 15.0f);
        }

        // In Chase, MoveAnimal only updates the agent's destination and returns; the agent does
        // the moving.
        MoveAnimal(true);

        if (Time.time > timeToStopChaseFlee)
        {
            pathfindingAgent.Stop();
            pathfindingAgent.enabled = false;
            CurrentState = CurrentStates.Idle;
        }

        // Attack starts below AttackDistance − 0.5, but AttackState only resumes chasing above
        // AttackDistance. With the default of 1.0, the animal closes to under 0.5 and keeps
        // attacking out to 1.0.
        if (Vector3.Distance(transform.position, playerTransform.position) < (AttackDistance - 0.5f))
        {
            pathfindingAgent.Stop();
            pathfindingAgent.enabled = false;
            Vector3 dir = (playerTransform.position - transform.position);
            // Flattening the direction keeps the animal upright when the player is above or below
            // it.
            dir.y = 0;
            Quaternion rot = Quaternion.LookRotation(dir);
            transform.rotation = rot;
            CurrentState = CurrentStates.Attack;
        }
    }

    void AttackState()
    {

        if (LastState != CurrentState)
        {
            LastState = CurrentState;
        }

        if (Vector3.Distance(transform.position, playerTransform.position) > AttackDistance)
        {
            // StartChasing re-enables the agent. Because LastState is Attack, ChaseState's entry
            // block runs on the next frame.
            StartChasing();
        }
        else {
            // Hits are spaced by AttackTime: with the defaults, at most 5 damage every 1.5
            // seconds.
            if (Time.time > nextAttackTime)
            {
                Vector3 dir = (playerTransform.position - transform.position);
                dir.y = 0;
                Quaternion rot = Quaternion.LookRotation(dir);
                transform.rotation = rot;

                myAnimations.Play(AttackAnimations[Random.Range(0, AttackAnimations.Count)]);
                // Passes AnimalName to the player's combat component along with the damage amount.
                playersCombat.DoDamage(AttackDamageAmount,AnimalName);

                nextAttackTime = Time.time + AttackTime;
            }
        }

    }

    void DeadState()
    {

        if (LastState != CurrentState)
        {
            LastState = CurrentState;

            myAnimations.Play(DeathAnimation);

            //drop loot, enable AnimalLoot
            GetComponent<AnimalLoot>().enabled = true;

            // Only when wasShotDead is false is this object highlighted and the action button
            // redrawn for the selected item.
            if (!wasShotDead)
            {
                GetComponent<InworldItem>().ActivateHighlighted();
                UIFunctions.DoActionButtonDisplay(InventoryItemFunctions.GetSelectedConstantInventoryItem());
            }
          

            //respawn animal
            GameObject animalSpawn = Instantiate(AnimalSpawner, transform.position, Quaternion.identity) as GameObject;
            // The respawner is created at the death spot and parented under the AnimalSpawners
            // object. It is then told which animal name to spawn and that it is itself a respawned
            // spawner.
            animalSpawn.transform.parent = GameObject.Find("AnimalSpawners").transform;
            animalSpawn.GetComponent<AnimalSpawner>().AnimalToRespawn = AnimalRespawnName;
            animalSpawn.GetComponent<AnimalSpawner>().isARespawnedRespawner = true;
            // Disabling the component stops Update, so this entry block runs once and the animal
            // makes no further decisions.
            this.enabled = false;
        }
    }

    void PlayerRaycast() {
        // Runs at most once per second.
        if (PlayerInRange && Time.time > nextPlayerRaycastTime) {
            nextPlayerRaycastTime = Time.time + 1.0f;

            RaycastHit hit;

            // The line runs from one unit above each position, and only the first collider hit
            // counts, so anything in between blocks sight. ChaseAttackWhenHit animals take no
            // action here.
            if (Physics.Linecast(transform.position + Vector3.up, playerTransform.position + Vector3.up,out hit)){

                string hitTag = hit.collider.tag;

                if (hitTag == "Player") {
                    // Green or red debug lines show the result in the Scene view for one second.
                    Debug.DrawLine(transform.position + Vector3.up, hit.point, Color.green, 1.0f);
                    if (AgroType == ChaseFleeTypes.ChaseAttackWhenSee) {
                        CurrentState = CurrentStates.Chase;
                    }
                    else if (AgroType == ChaseFleeTypes.Flee) {
                        CurrentState = CurrentStates.Flee;
                    }
                }
                else {
                    Debug.DrawLine(transform.position + Vector3.up, hit.point, Color.red, 1.0f);
                }

            }
           
        }
    }

    /// <summary>
    /// Chase moves only through the NavMeshAgent; other states drive the CharacterController along
    /// the facing. While airborne, moveDirection is not recomputed, so horizontal velocity carries
    /// over and y loses gravity·Δt on each call, e.g. 0.4 per call at Δt = 0.02. On the ground, y
    /// restarts at 0 before gravity is applied.
    /// </summary>
    void MoveAnimal(bool isRunning)
    {
        if (CurrentState == CurrentStates.Chase)
        {
            if (pathfindingTarget != null)
            {
                if (Time.time > nextPathfindTime)
                {
                    // The destination is first set to the player, then replaced by the NavMesh
                    // point RandomPoint finds; if it finds none, the player's position stays.
                    // RandomPoint also schedules the next update.
                    pathfindingAgent.destination = playerTransform.position;
                    Vector3 pos;
                    if (RandomPoint(playerTransform.position, 5.0f, out pos))
                    {
                        Debug.DrawRay(pos, Vector3.up, Color.blue, 1.0f);
                        pathfindingAgent.destination = pos;
                    }
                }
            }
            return;
        }
        // controlled character controller locomotion
        if (myController.isGrounded) {

            // We are grounded, so recalculate
            // move direction directly from axes
            moveDirection = new Vector3(0, 0, 1);
            moveDirection = transform.TransformDirection(moveDirection);

            if (isRunning)
            {
                // Running needs energy above 0 and the rest timer passed. Otherwise moveDirection
                // stays the unit forward vector, so the animal moves at 1 unit per second, and
                // each such call pushes the timer 5–10 seconds ahead.
                if (CurrentEnergy > 0 && Time.time > nextRunTime) {
                    moveDirection *= RunSpeed;
                    if (wasWalkingWhenShouldBeRunning) {
                        wasWalkingWhenShouldBeRunning = false;
                        myAnimations.Play(RunAnimation);
                    }
                }
                else {
                    nextRunTime = Time.time + Random.Range(5.0f, 10.0f);
                    wasWalkingWhenShouldBeRunning = true;
                }

            }
            else
            {
              
                // Roaming walks at WalkSpeed regardless of energy.
                moveDirection *= WalkSpeed;

            }
        }

        // Apply gravity
        moveDirection.y -= gravity * Time.deltaTime;
        // Move the controller
        myController.Move(moveDirection * Time.deltaTime);

    }

    /// <summary>
    /// AnimalObstacle calls this on every physics step while it is tracking an obstacle; each call
    /// makes a half turn, and only while roaming.
    /// </summary>
    public void RotateAnimal() {

        float rotation = 180.0f;

        if (CurrentState == CurrentStates.Roam)
        {
            transform.Rotate(0, rotation, 0 * Time.deltaTime);
        }
    }

    /// <summary>
    /// Ticks once per second: −6 in Chase, Flee or Attack, +6 otherwise, clamped to 0..MaxEnergy.
    /// IdleState, RoamState and FleeState are its only callers, so only fleeing drains it; from 100
    /// it hits 0 after 17 ticks (100 − 102, clamped).
    /// </summary>
    void DoEnergy() {
        if (Time.time > nextChangeEnergyTime) {
            //we chase, attack, or flee, minus energy
            if (CurrentState == CurrentStates.Chase || CurrentState == CurrentStates.Flee || CurrentState == CurrentStates.Attack)
            {
                if (CurrentEnergy > 0) {
                    CurrentEnergy -= 6;
                    if (CurrentEnergy < 1) {
                        CurrentEnergy = 0;
                        // Out of energy while running: switch to the walk animation to match the
                        // 1-unit-per-second pace MoveAnimal then uses.
                        if (CurrentState == CurrentStates.Flee || CurrentState == CurrentStates.Chase) {
                            myAnimations.Play(WalkAnimation);
                        }
                    }
                }

            }
            else //if not doing anything specific, refill energy
            {
                
                if (CurrentEnergy < MaxEnergy)
                {
                    CurrentEnergy += 6;
                    if (CurrentEnergy > MaxEnergy) {
                        CurrentEnergy = MaxEnergy;
                    }
                }
            }
          
            nextChangeEnergyTime = Time.time + 1;
        }
    }

    /// <summary>
    /// If the center is within 2 units of the NavMesh, returns that nearest point and schedules the
    /// next update in 0.25 s. Otherwise it waits 1 s and tries up to 5 random points within range
    /// of the center, each sampled within 5 units. After five misses it returns false with
    /// Vector3.zero.
    /// </summary>
    bool RandomPoint(Vector3 center, float range, out Vector3 result)
    {
        UnityEngine.AI.NavMeshHit hit;
        if (!UnityEngine.AI.NavMesh.SamplePosition(center, out hit, 2.0f, UnityEngine.AI.NavMesh.AllAreas))
        {
            nextPathfindTime = Time.time + 1.0f;

            for (int i = 0; i < 5; i++)
            {
                Vector3 randomPoint = center + Random.insideUnitSphere * range; //random point in a sphere 
                if (UnityEngine.AI.NavMesh.SamplePosition(randomPoint, out hit, 5.0f, UnityEngine.AI.NavMesh.AllAreas))
                {
                    result = hit.position;
                    return true;
                }
            }

            result = Vector3.zero;
            return false;
        }
        else {
            nextPathfindTime = Time.time + 0.25f;
            result = hit.position;
            return true;
        }
    }

    /// <summary>
    /// Resets the chase timer and re-enables the agent. Setting Chase makes ChaseState's entry
    /// block run on the next frame, which sets the target and rolls the timer again.
    /// </summary>
    void StartChasing() {

        timeToStopChaseFlee = Time.time + Random.Range(6.0f, 15.0f);
        pathfindingAgent.enabled = true;
        pathfindingAgent.Resume();
        CurrentState = CurrentStates.Chase;
    }

    /// <summary>
    /// Reacts before applying damage. Non-fleeing types start chasing only from Roam or Idle,
    /// leaving Chase and Attack as they are. The Flee type switches to Flee, but an animal already
    /// fleeing keeps its running timer because the entry block does not rerun. A hit that takes
    /// health below 1 overrides either with Dead. Returns the remaining health, which can be
    /// negative.
    /// </summary>
    public int GetHit(int dmgAmt) {

        if (AgroType != ChaseFleeTypes.Flee)
        {
            if (CurrentState == CurrentStates.Roam || CurrentState == CurrentStates.Idle) {
                StartChasing();
            }
        }
        else
        {
            CurrentState = CurrentStates.Flee;
        }

        CurrentHealth -= dmgAmt;
        
        if (CurrentHealth < 1) {
            pathfindingAgent.enabled = false;
            // Retagged and with its agent off, the body is left for DeadState to finish on the
            // next frame.
            gameObject.tag = "Interactive";
            CurrentState = CurrentStates.Dead;
        }

        return CurrentHealth;

    }
}
