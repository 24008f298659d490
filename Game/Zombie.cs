/*
 * Drives a chasing enemy. Each frame it compares its distance to the player-tagged object against
 * stopDistance: when farther, it steers the NavMeshAgent toward the player with the move
 * animation; when within range, it halts and plays the attack. Attack state reaches other
 * components through broadcast messages, and a delayed coroutine broadcasts the end of an attack.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class Zombie : MonoBehaviour
{
    public Transform target;
    public bool isChasing;
    public bool isAttacking;
    public NavMeshAgent NavComponent;
    public Transform thisObject;

    public int stopDistance;
    public bool isInTeleporter;

    public int minSpeedWalk;
    public int maxSpeedWalk;

    public int minSpeedRun;
    public int maxSpeedRun;

    public int minSpeedAttack;
    public int maxSpeedAttack;

    public bool isRunner;
    public int curSpeed;

    public string moveAnimName;
    public string walkAnimName;
    public string runAnimName;
    public string attackAnimName;
    public string idleAnimName;

    public int timeToAttack;

    public Zombie()
    {
        isChasing = true;
    }

    public void Awake()
    {
        thisObject = transform;
    }

    public void Start()
    {
        // Start relies on Awake having already cached thisObject, and it needs an object tagged
        // Player in the scene, or reading transform throws.
        target = GameObject.FindWithTag("Player").transform;

        NavComponent = thisObject.GetComponent<NavMeshAgent>();

        if (isRunner)
        {
            // The int overload of Random.Range excludes the maximum, so a minimum of 3 and a
            // maximum of 6 gives a speed of 3, 4 or 5.
            curSpeed = Random.Range(minSpeedRun, maxSpeedRun);
            moveAnimName = runAnimName;
        }
        if (!isRunner)
        {
            curSpeed = Random.Range(minSpeedWalk, maxSpeedWalk);
            moveAnimName = walkAnimName;
        }

        NavComponent.speed = curSpeed;
    }

    public void Update()
    {
        float distance = Vector3.Distance(target.position, thisObject.position);

        NavComponent.stoppingDistance = stopDistance;

        // These two checks cover every distance, so afterwards isChasing and isAttacking are
        // always opposite.
        if (distance <= stopDistance)
        {
            isChasing = false;
            isAttacking = true;
        }

        if (distance > stopDistance)
        {
            isChasing = true;
            isAttacking = false;
        }

        if (isChasing)
        {
            NavComponent.SetDestination(target.position);
            NavComponent.Resume();
            thisObject.animation.CrossFade(moveAnimName);
        }

        if (!isChasing)
        {
            NavComponent.Stop();
            if (!isAttacking)
                thisObject.animation.CrossFade(idleAnimName);
        }

        if (isAttacking)
        {
            // BroadcastMessage reaches components on this object and on all its children, such as
            // ZombieDamage, on every frame that the zombie is within range.
            BroadcastMessage("IsAttacking");

            thisObject.animation.CrossFade(attackAnimName);

            StartCoroutine(waitFunction());
        }
    }

    public IEnumerator waitFunction()
    {
        yield return new WaitForSeconds(timeToAttack);
        // A new wait starts on every attacking frame, so the attack ends only once the zombie
        // has stopped attacking.
        if (!isAttacking)
            BroadcastMessage("StopAttacking");
    }
}
