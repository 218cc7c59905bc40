/*
 * Once the linked script is released, a collision with a collider named box1 or box2 clears that
 * box's isTimeZC flag and hands its rigidbody to physics.
 */
using UnityEngine;

public class OnColliderCtrl089 : MonoBehaviour
{
  public bijiaozhichuixialuodekuaiman script;

  public void OnCollisionEnter(Collision collision)
  {
    // Collisions before release change nothing.
    if (!this.script.isRelease)
      return;
    if (collision.collider.name.Equals("box1"))
    {
      this.script.isTimeZC1 = false;
      this.script.rigid1.useGravity = true;
      this.script.rigid1.isKinematic = false;
    }
    if (collision.collider.name.Equals("box2"))
    {
      this.script.isTimeZC2 = false;
      this.script.rigid2.useGravity = true;
      this.script.rigid2.isKinematic = false;
    }
  }
}
