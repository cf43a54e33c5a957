/*
 * Moves the player along one axis at a time with WASD while PlayerControll.CannotMove is false,
 * flipping the sprite for left and right and setting the Animator's Status to 1 when moving or 0
 * when idle.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerMove : MonoBehaviour
{
    public float moveSpeed;
    private Animator myAnimator;
    private SpriteRenderer mySpriteRenderer;
    // Start is called before the first frame update
    void Start()
    {
        myAnimator=GetComponent<Animator>();
        mySpriteRenderer=GetComponent<SpriteRenderer>();
    }

    void FixedUpdate()
    {
        // While movement is locked the Animator keeps its last Status.
        if(PlayerControll.CannotMove==false){
            //move left
            if(Input.GetKey(KeyCode.A)){
                mySpriteRenderer.flipX=true;
                myAnimator.SetInteger("Status",1);
                // Each step is a fixed distance per physics tick, not scaled by Time.deltaTime;
                // FixedUpdate does not run while timeScale is 0, so pausing stops movement.
                transform.position-=new Vector3(moveSpeed,0);
            //move right
            }else if(Input.GetKey(KeyCode.D)){
                mySpriteRenderer.flipX=false;
                myAnimator.SetInteger("Status",1);
                transform.position+=new Vector3(moveSpeed,0);
            //move up
            }else if(Input.GetKey(KeyCode.W)){
                myAnimator.SetInteger("Status",1);
                transform.position+=new Vector3(0,moveSpeed);
            //move down
            }else if(Input.GetKey(KeyCode.S)){
                myAnimator.SetInteger("Status",1);
                transform.position-=new Vector3(0,moveSpeed);
            //idle
            }else{
                myAnimator.SetInteger("Status",0);
            }
        }
    }
}
