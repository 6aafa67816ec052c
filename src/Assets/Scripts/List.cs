/*
 * Scrolls Scroollist horizontally across five pages spaced 13.5 units apart. While the pointer is
 * down on this object but not on back, the list follows the finger. On release, a long drag snaps
 * to the nearest page, a shorter one moves one page in the drag direction, and a position past Min
 * or Max is pulled back. Driver moves the list toward its target each frame until it lands.
 * Nothing runs while Buttonclick.enable is false.
 */
using UnityEngine;

public class List : MonoBehaviour
{

    public bool scrool = false;
    public bool beforescroll = false;
    public Vector2 Before;
    public Vector2 Now;
    public Vector2 startpoint;
    public float Min = -50f;
    public float Max = 14f;
    public float maxSpeed = 50f;
    public Transform Scroollist;
    public int TargPos = 2;
    float Speed;
    bool DriveBool = false;

    public GameObject back;
    int Counter;
    int Side = 0;

    Vector3 ret;




    /// <summary>
    /// Tests this object's own rectangle, sized by its scale, against the pointer projected through
    /// Prefabs.MainCamera.
    /// </summary>
    public bool Button(GameObject GO)
    {
        Rect r1 = new Rect(gameObject.transform.position.x - gameObject.transform.localScale.x / 2, gameObject.transform.position.y - gameObject.transform.localScale.y / 2, gameObject.transform.localScale.x, gameObject.transform.localScale.y);
        if (Input.GetButton("Fire1"))
        {
            Vector3 target = Prefabs.MainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 5));
            Vector2 V2 = new Vector2(target.x, target.y);
            if (r1.Contains(V2)) { return true; } else return false;
        }
        return false;
    }

    /// <summary>
    /// Page is 2 - round(x / 13.5), clamped to 1..5: x 0 gives 2, x -27 gives 4, x 20 gives 1.
    /// </summary>
    public int Target(float Scrx)
    {
        int ret = 2 - (int)Mathf.Round(Scrx / 13.5f);
        if (ret > 5) { ret = 5; }
        if (ret < 1) { ret = 1; }

        return ret;
    }


    /// <summary>
    /// Moves at full speed when more than 6 units from the target, then slows in proportion to the
    /// distance. Counter reaching 2 means the list is within one step on both sides, so it snaps to
    /// the target and stops driving. It moves from the field ret, which Update refreshes before
    /// calling.
    /// </summary>
    private void Driver(float NewTarget)
    {
        Counter = 0;

        if (Mathf.Abs(Scroollist.position.x - NewTarget) > 6)
        {
            Speed = maxSpeed * Time.deltaTime;
        }
        else
        {

            Speed = maxSpeed * Time.deltaTime * Mathf.Abs(Scroollist.position.x - NewTarget) / 6;
        }


        if (Scroollist.position.x > (NewTarget + Speed))
        {
            ret.x = ret.x - Speed;
        }
        else
        {
            Counter++;
        }

        if (Scroollist.position.x < (NewTarget - Speed))
        {
            ret.x = (ret.x + Speed);
        }
        else
        {
            Counter++;
        }



        if (Counter == 2)
        {
            ret.x = NewTarget;
            DriveBool = false;
        }
        Scroollist.position = ret;


    }

    void Update()
    {
        if (Buttonclick.enable)
        {
            beforescroll = scrool;
            if ((Button(this.gameObject)) && (!ButtonClass.Button(back)))
            {
                scrool = true;
            }
            else
            {
                scrool = false;
            }


            if (scrool == true)
            {
                if (beforescroll == false)
                {
                    // On the first frame of a drag, Now is reset so the list does not jump by the
                    // gap since the last drag.
                    Now = ButtonClass.Koord();
                    startpoint = Now;

                }


                Before = Now; Now = ButtonClass.Koord();
                Vector3 ret = Scroollist.position;
                ret.x = ret.x + (Now.x - Before.x);
                Scroollist.position = ret;
                Side = 0;
            }
            else
            {
                ret = Scroollist.position;



                // Drags over 1.5 units snap to the nearest page; drags between 0.5 and 1.5 step
                // one page; shorter drags set no new target.
                if ((beforescroll == true) && (Mathf.Abs((Now - startpoint).x) > 1.5f))
                {

                    DriveBool = true;
                    TargPos = Target(Scroollist.position.x);
                }
                else if ((beforescroll == true) && (Mathf.Abs((Now - startpoint).x) > 0.5f))
                {

                    DriveBool = true;

                    // Dragging right moves to a lower page number and dragging left to a higher
                    // one, unless the list is already at the end.
                    if (((Now - startpoint).x > 0) && (Target(Scroollist.position.x) > 1)) Side = -1;
                    if (((Now - startpoint).x < 0) && (Target(Scroollist.position.x) < 5)) Side = 1;






                    TargPos = Target(Scroollist.position.x) + Side;
                }






                // Past Max or Min the list is pulled back; if a page drive is also active, both
                // move it in the same frame.
                if (ret.x > Max)
                {

                    Driver(Max);

                }

                if (ret.x < Min)
                {
                    Driver(Min);
                }


                if (DriveBool)
                {
                    // Page p sits at x = (2 - p) * 13.5, so page 1 is at 13.5 and page 5 at -40.5.
                    Driver((2 - TargPos) * 13.5F);
                }
            }

        }
    }




}
