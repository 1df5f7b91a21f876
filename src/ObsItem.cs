/*
 * Runs an obstacle character as a small state machine driven by game events and Update. Init puts
 * it in Idle, and OnGameStart allows movement. Move waits 1.5 seconds, then enables the
 * NavMeshAgent, which chases the player every frame. A bullet hit switches to Trigger for FallTime
 * seconds with the ragdoll disconnected, then back to Move. A wall contact, or falling below local
 * y -0.2 while moving, switches to Die. In any state but Die, coming within
 * GameConfig.PlayerDieDis of the player kills the player.
 */
using BzKovSoft.ActiveRagdoll;
using System.Collections;
using UnityEngine;
using UnityEngine.AI;

public class ObsItem : ObsBase
{
    public ObsType obsType;
    [Header("摔倒时间")]
    public float FallTime = 1.0f;
    private NavMeshAgent navMeshAgent;
    public NavMeshAgent NavMeshAgent
    {
        get {
            if (navMeshAgent == null) {
                navMeshAgent = GetComponent<NavMeshAgent>();
            }
            return navMeshAgent;
        }
    }
    private Animator animator;
    public Animator Animator
    {
        get {
            if (animator == null) {
                animator = GetComponent<Animator>();
            }
            return animator;
        }
    }
    private bool isAgent = false;
    /// <summary>
    /// Setting this flag also enables or disables the NavMeshAgent component.
    /// </summary>
    public bool IsAgent
    {
        get {
            return isAgent;
        }
        private set
        {
            isAgent = value;
            NavMeshAgent.enabled = isAgent;
        }
    }

    private BzRagdoll ragdoll;
    public BzRagdoll Ragdoll
    {
        get {
            if (ragdoll == null) {
                ragdoll = GetComponent<BzRagdoll>();
            }
            return ragdoll;
        }
    }
    /// <summary>
    /// Starts true, so OnDie and Update do nothing until Init's switch to Idle clears the flag.
    /// </summary>
    private bool isDie = true;
    public bool IsDie { 
        get {
            return isDie;
        } 
    }
    /// <summary>
    /// Starts as Die, so the Idle request from Init is not dropped by the same-state check.
    /// </summary>
    private ObsState obsState = ObsState.Die;
    public ObsState ObsState { 
        get {
            return obsState;
        } 
    }
    private float triggerTime = 0.0f;
    private bool isCanMove = false;
    public float MoveSpeed = 1;

    private TaskManager.TaskState yieldMove;
    public override void Init(Vector3 pos = default, bool isEnemy = false)
    {
        OnChangeState(ObsState.Idle);
        // The run animation speed is the agent speed divided by MoveSpeed. For example, an agent
        // speed of 3 and a MoveSpeed of 1.5 give 2.
        Animator.SetFloat(RunSpeed, NavMeshAgent.speed / MoveSpeed);
        base.Init(pos,isEnemy);
    }

    public override void OnGameStart()
    {
        // The flag must be set before the state change, because a Move request is turned into Idle
        // while movement is not allowed.
        isCanMove = true;
        Ragdoll.IsRagdolled = true;
        OnChangeState(ObsState.Move);
    }

    private enum AnimatorState
    {
        Idle,
        ObsRun,
        StandUp,
    }

    private static readonly int RunSpeed = Animator.StringToHash("RunSpeed");
    public void OnChangeState(ObsState state)
    {
        // Repeated requests for the current state are ignored, so entering a state never runs its
        // setup twice.
        if (this.ObsState == state) {
            return;
        }
        if (state == ObsState.Move && !isCanMove) {
            state = ObsState.Idle;
        }
        obsState = state;
        switch (state) {
            case ObsState.Idle:
                IsAgent = false;
                isDie = false;
                SetAnimation(AnimatorState.Idle);
                Ragdoll.IsConnected = false;
                Ragdoll.IsRagdolled = false;
                Animator.enabled = true;
                break;
            case ObsState.Trigger:
                IsAgent = false;
                Ragdoll.IsConnected = false;
                break;
            case ObsState.Move:
                Ragdoll.IsConnected = true;
                // Only one delayed start is kept. The coroutine clears this field when it
                // finishes, so each later return to Move from Trigger waits another 1.5 seconds.
                if (yieldMove == null) {
                    yieldMove = TaskManager.CreateTask(YieldMove(), true);
                }
                break;
            case ObsState.Die:
                OnDie();
                break;
        }
    }

    /// <summary>
    /// The IsDie guard makes this run at most once per life. Passing isKill false skips telling the
    /// current level.
    /// </summary>
    public void OnDie(bool isKill = true)
    {
        if (IsDie) {
            return;
        }
        isDie = true;
        isCanMove = false;
        if (yieldMove != null) {
            yieldMove.Stop();
        }
        yieldMove = null;
        if (isKill) {
            MapControl.Instance.CurrLevel.OnObsDie(this);
        }
        OnDes(2f);
    }

    IEnumerator YieldMove()
    {
        // After the delay the agent is enabled and the run animation starts.
        yield return new WaitForSeconds(1.5f);
        IsAgent = true;
        SetAnimation(AnimatorState.ObsRun);
        yieldMove = null;
    }

    public override void OnWallTrigger()
    {
        if (IsDie) return;
        OnChangeState(ObsState.Die);
    }

    public override void OnBulletTrigger(Bullet bullet)
    {
        base.OnBulletTrigger(bullet);
        if (IsDie) return;
        OnChangeState(ObsState.Trigger);
    }

    public void OnStandUp()
    {
        SetAnimation(AnimatorState.StandUp);
    }

    protected override void Update()
    {
        if (IsDie) return;
        if (this.ObsState == ObsState.Move && IsAgent) {
            if (NavMeshAgent.isOnNavMesh) {
                NavMeshAgent.SetDestination(PlayerControl.Instance.transform.position);
            }
        }
        else if (this.ObsState == ObsState.Trigger) {
            // The timer is reset on leaving Trigger, so each fall lasts the full FallTime.
            if (triggerTime >= FallTime) {
                triggerTime = 0.0f;
                OnChangeState(ObsState.Move);
            }
            else {
                triggerTime += Time.deltaTime;
            }
        }

        // Only a moving obstacle dies from the height check, so one in Trigger or Idle below -0.2
        // stays alive.
        if (this.ObsState == ObsState.Move && transform.localPosition.y < -0.2f)
        {
            OnChangeState(ObsState.Die);
        }

        // This check runs each frame for a live obstacle whatever its state, including Idle and
        // Trigger.
        float dis = Vector3.Distance(transform.position, PlayerControl.Instance.transform.position);
        if (!PlayerInfo.getInstance.IsDie && dis <= GameConfig.PlayerDieDis) {
            PlayerInfo.getInstance.OnDie();
        }
    }

    AnimatorState nowState;
    private void SetAnimation(AnimatorState state, float speed = 1.0f)
    {
        // Repeating the current state only updates the speed, and only while running.
        if (nowState == state) {
            if(nowState == AnimatorState.ObsRun) Animator.speed = speed;
            return;
        }
        nowState = state;
        // Run and Idle are driven through the IsRun parameter. Any other state is played by its
        // enum name, so the controller needs a state named StandUp.
        if (state == AnimatorState.ObsRun) Animator.SetBool("IsRun", true);
        else if (state == AnimatorState.Idle) Animator.SetBool("IsRun", false);
        else Animator.Play(state.ToString());
        Animator.speed = speed;
    }
}
