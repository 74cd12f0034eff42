/*
 * Picks a walk animation from raw input every physics step and plays it. Left-facing moves reuse
 * the right-facing clips by turning the object 180 degrees about Y. The flag field remembers a
 * left press across frames, so the sprite stays mirrored until a right press clears it.
 */
using UnityEngine;

public class AnimationScript : MonoBehaviour
{
    public Animator animator;
    public string direction;
    public bool flag;
    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
    }


    void FixedUpdate()
    {

        direction="none";

         bool idle=true;

         bool rotar=false;

         // Idle is true only when both axes are exactly zero; the value goes to the animator's
         // Idle bool at the end.
         if(Input.GetAxisRaw("Horizontal")!=0 || Input.GetAxisRaw("Vertical")!=0)
             idle=false;
 
         if(Input.GetAxisRaw("Horizontal") < 0)
             {
                direction="Left";
                rotar=true;
                flag = true;
             }
 
         if(Input.GetAxisRaw("Horizontal") > 0)
             {
                direction="Right";
                flag = false;
             }
            
         // The checks run in order and each later match overwrites direction, so vertical beats
         // plain horizontal and the diagonals win last: Horizontal -1 with Vertical 1 goes Left,
         // then Up, then DiagUpLeft.
         if(Input.GetAxisRaw("Vertical") > 0)
             direction="Up";
         
         if(Input.GetAxisRaw("Vertical") < 0)
             direction="Down";
         
         if(Input.GetAxisRaw("Horizontal") > 0 && Input.GetAxisRaw("Vertical") > 0)
             direction="DiagUpRight";

         if(Input.GetAxisRaw("Horizontal") > 0 && Input.GetAxisRaw("Vertical") < 0)
             direction="DiagDownRight";
            
         if(Input.GetAxisRaw("Horizontal") < 0 && Input.GetAxisRaw("Vertical") > 0)
             {
                direction="DiagUpLeft";
                rotar=true;
             }

         if(Input.GetAxisRaw("Horizontal") < 0 && Input.GetAxisRaw("Vertical") < 0)
             {
                direction="DiagDownLeft";
                rotar=true;
             }

        // Keeps the mirrored pose after release and for Up or Down, which reach the default case
        // and play unchanged.
        if(flag == true)
            rotar = true;

         if(direction!="none" && rotar==false)
         {
             transform.rotation=Quaternion.Euler(0,0,0);
             animator.Play(direction);
         }


         if(direction!="none")
         {
             if(rotar==true)
             {
                transform.rotation=Quaternion.Euler(0,180,0);
                switch (direction)
                {
                    case "Left":
                        animator.Play("Right");
                        break;
                    case "DiagUpLeft":
                        animator.Play("DiagUpRight");
                        break;
                    case "DiagDownLeft":
                        animator.Play("DiagDownRight");
                        break;
                    default:
                        animator.Play(direction);
                        break;
                }
             }
         }

        Debug.Log(direction);
        animator.SetBool("Idle",idle);
    }
}
