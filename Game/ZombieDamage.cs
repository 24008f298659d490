/*
 * Deals damage on contact only while the attack flag is set; broadcast IsAttacking and
 * StopAttacking messages switch that flag.
 */
using UnityEngine;

[System.Serializable]
public class ZombieDamage : MonoBehaviour
{
    public bool attacking;

    public void Start()
    {
    }

    public void Update()
    {
    }

    public void OnCollisionEnter(Collision col)
    {
        // ApplyDamage receives -10; a struck object without a receiver raises no error.
        if (attacking)
            col.gameObject.BroadcastMessage("ApplyDamage", -10, SendMessageOptions.DontRequireReceiver);
    }

    public void IsAttacking()
    {
        attacking = true;
    }

    public void StopAttacking()
    {
        attacking = false;
    }
}
