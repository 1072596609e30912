/*
 * Player-steered fire ball that grows in from a tiny scale, subscribes to icon and button
 * notifications and posts BALL_CREATED. On each fixed step, once it is ready and no other disaster
 * icon is selected, holding the mouse for more than four steps after a release pushes it toward
 * the pointer. A trail of prefabTrass copies is laid behind it. Ground contact only sets a flag
 * that spawns sparks on the next step. Any other hit, water, or a permitted blow sets off the
 * pre-built boom. destroy removes every subscription that Start adds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
 
public class ClassFireBall : ClassDestroyObjects {

    /// <summary>
    /// isReadyToFly turns true only at the end of moveFirst. isReadyToTrace is set in Start and
    /// gates drawTrassa.
    /// </summary>
    private bool isReadyToFly, isReadyToTrace;
    /// <summary>
    /// A press steers only after a release has been seen. Button and icon presses reset this, so a
    /// press that began on the UI does nothing until the mouse is released.
    /// </summary>
    private bool isMouseUpWas;
    /// <summary>
    /// Number of still steps before correctLastPos jitters lastPos. It starts at 2 and is then
    /// reset to a random 2 to 6.
    /// </summary>
    private int pauseTrace = 2;

    /// <summary>
    /// Impulse per world unit of distance to the pointer, multiplied by the body's mass in
    /// moveBall.
    /// </summary>
    public float forceMove = 0.25f;

    public GameObject prefabTrass;


    /// <summary>
    /// Start point of the next trail segment before the first push. It begins 1.5 screen heights
    /// above the origin, so the first drawTrassa lays a line of trace copies from there down to the
    /// ball.
    /// </summary>
    private Vector3 lastPos;
    private bool isFirstStartGo;
    public static string BALL_START_GO = "BALL_START_GO";
    public static string BALL_DESTROYED = "BALL_DESTROYED";
    public static string BALL_CREATED = "BALL_CREATED";

    private ClassBoom objBoom;

    /// <summary>
    /// While true, FixedUpdate stops steering, sparks and the trail. Only icons other than
    /// ClassIconBallDisaster set or clear it.
    /// </summary>
    private bool isOtherDisasterSelect;

    /// <summary>
    /// Blow strength passed to startBlowAndDesroy when the ball hits something that is not ground.
    /// </summary>
    public float kForce =1;


    /// <summary>
    /// Counts held steps after a release. moveBall first runs when the count reaches 5, then on
    /// every held step after that.
    /// </summary>
    private int pauseBeforGo = 0;

    public GameObject iskra;

    public AudioClip soundAction;
    public AudioClip soundIskry;
    public AudioClip soundShip;
    public AudioClip soundBoom;
    public AudioClip soundApie;

    private AudioSource audioSours;
    private AudioSource audioSoursApie;

    /// <summary>
    /// Set by cancelFireBall, after which FixedUpdate and detectDamage ignore everything.
    /// </summary>
    private bool isStartCancel;

    /// <summary>
    /// Shared counter that each ball increments in Start before copying it to idd, so the first
    /// ball gets 1.
    /// </summary>
    public static int ID;
    public int idd;
    /// <summary>
    /// Counts unpaused, uncancelled fixed steps, including the grow-in. Blows are ignored while it
    /// is below 2.
    /// </summary>
    int timeLive = 0;
    private bool isShowHint;
    /// <summary>
    /// Counts moveBall calls. The hint finger is shown when it reaches exactly 30.
    /// </summary>
    private int timeInGo;
    public override void Start() {
        base.Start();

        audioSours = gameObject.AddComponent<AudioSource>();
        audioSoursApie = gameObject.AddComponent<AudioSource>();
        Sound.Play(audioSoursApie, soundApie, 0.4f,false,false,true);
        isReadyToTrace = true;

        isAllowImpFromBlow = false;
        lastPos = new Vector3(0, worldScreenSize.y * 1.5f, 0);

        isTestOutScreen = false;

        // Started by name so cancelFireBall can stop it with StopCoroutine("moveFirst").
        StartCoroutine("moveFirst");
        createOwnPhysicParam(99999f, 0.01f);

        // The boom object is created up front under the same parent with 50 parts, and
        // startBlowAndDesroy fires it later.
        GameObject objBlow = Instantiate(blow, transform.parent);
        objBoom = objBlow.GetComponent<ClassBoom>();
        objBoom.createParts(50, kRadiusBlow);

        NotificationCenter.getI.postNotification(BALL_CREATED, gameObject);

        // Mouse-down and button-down both only reset isMouseUpWas. Unselect, over and start all
        // clear the freeze set by selecting another icon.
        NotificationCenter.getI.addCallback(ClassBaseIconDisaster.MOUSE_DOWN_HAPPENED, someButtonPress);
        NotificationCenter.getI.addCallback(ClassBaseIconDisaster.DISASTER_SELECTED, someDisasterSelected);
        NotificationCenter.getI.addCallback(ClassBaseIconDisaster.DISASTER_UNSELECTED, someDisasterUnselected);
        NotificationCenter.getI.addCallback(ClassBaseIconDisaster.DISASTER_OVER, someDisasterUnselected);
        NotificationCenter.getI.addCallback(ClassBaseIconDisaster.DISASTER_START, someDisasterUnselected);
        NotificationCenter.getI.addCallback(ClassBaseButton.BUTTON_DOWN, someButtonPress);

        ID++;
        idd = ID;
    }

    private void someDisasterSelected(object e) {
        // e is read as the icon's GameObject. Selecting the ball's own icon type never freezes the
        // ball.
        ClassBaseIconDisaster obj = (e as GameObject).GetComponent<ClassBaseIconDisaster>();
        if (obj != null) {
            if (!(obj is ClassIconBallDisaster)) {
                isOtherDisasterSelect = true;
            } 
        }
    }
    private void someDisasterUnselected(object e) {
        ClassBaseIconDisaster obj = (e as GameObject).GetComponent<ClassBaseIconDisaster>();
        if (obj != null) {
            if (!(obj is ClassIconBallDisaster)) {
                isOtherDisasterSelect = false;
            }
        }
    }

    private void someButtonPress(object e) {
        isMouseUpWas = false;
    }

    /// <summary>
    /// Holds scale 0.05 for 6 fixed steps, grows 0.04 per step while below 1.3, shrinks 0.02 per
    /// step while above 1, then snaps to 1 and allows flight. For example, 0.05 + 32 × 0.04 = 1.33
    /// after 32 growth steps, and 17 shrink steps bring it to 0.99.
    /// </summary>
    IEnumerator moveFirst() {
        transform.localScale = new Vector3(0.05f, 0.05f, 0.05f);



        for (int i = 0; i < 6; i++) {
            if (isStartCancel) {
                break;
            }
            yield return new WaitForFixedUpdate();
        }
        float scale = transform.localScale.x;
        while (transform.localScale.x < 1.3f) {
            if (isStartCancel) {
                break;
            }
            // The compound assignment in the first argument is evaluated first, so all three axes
            // receive the updated scale.
            transform.localScale = new Vector3(scale += 0.04f, scale, scale);
            yield return new WaitForFixedUpdate();
        }
        while (transform.localScale.x > 1f) {
            if (isStartCancel) {
                break;
            }
            transform.localScale = new Vector3(scale -= 0.02f, scale, scale);
            yield return new WaitForFixedUpdate();
        }

        transform.localScale = new Vector3(1, 1, 1);
        isReadyToFly = true;
    }

    public override void FixedUpdate() {
        // Base logic runs every step, even while cancelled or paused.
        base.FixedUpdate();

        if (isStartCancel) {
            return;
        }
        if (isPause) {
            return;
        }

        timeLive++;

        if (!isReadyToFly) {
            return;
        }

        // This early return also skips the reset of isIskry at the end, so a ground hit during the
        // freeze still produces sparks once the freeze ends.
        if (isOtherDisasterSelect) {
            return;
        }

        //ТУТ ИНИМ ТОЛЬКО ИСКРЫ
        if (isIskry) {

                // Each spark is placed at the last ground contact with a random scale from 0.9 to
                // 1.6 and a random whole-degree rotation from 0 to 359.
                float scaleIskra = UnityEngine.Random.Range(0.9f, 1.6f);
                var rotation = UnityEngine.Random.Range(0, 360);
                GameObject gameObj = Instantiate(iskra, contactWithGround, Quaternion.identity,transform.parent);
                gameObj.transform.Rotate(Vector3.forward* rotation);
                gameObj.transform.localScale = new Vector3(scaleIskra, scaleIskra, scaleIskra);

                Sound.Play(audioSours, soundIskry, 0.3f, true,true);
        }

        // The mouse state is polled every fixed step rather than through events, so steering
        // follows the physics rate.
        if (Input.GetMouseButton(0)) {
            if (isMouseUpWas) {
                if (++pauseBeforGo > 4) {
                    moveBall();
                    if (!isIskry) {
                        // The action sound shares audioSours with the spark sound, so it is
                        // skipped on spark steps. Its volume is 1.2 while pushing and 0.5
                        // otherwise.
                        Sound.Play(audioSours, soundAction, 1.2f, true, true);
                    }

                }
            }
        }
        else {
            isMouseUpWas = true;
            pauseBeforGo = 0;

            if (!isIskry) {
                Sound.Play(audioSours, soundAction, 0.5f, true, true);
            }
        }

        if (isReadyToTrace) {
            drawTrassa();
        }

        // Cleared every step, so sparks continue only while detectDamage keeps reporting ground
        // contacts.
        isIskry = false;
    }

    /// <summary>
    /// Impulse equals mass × distance to the pointer × forceMove, applied along the unit direction,
    /// so a farther pointer pulls harder. For example, mass 1, distance 4 and forceMove 0.25 give
    /// an impulse of 1 toward the pointer.
    /// </summary>
    void moveBall() {
        timeInGo++;

        Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        pos.z = 0;
        Vector3 ptcPos = transform.position;
        ptcPos.z = 0;

        float dist = Vector3.Distance(pos, ptcPos);
        float force = body.mass * dist * forceMove;
        Vector3 direction = (pos - ptcPos).normalized;
        body.AddForce(direction * force, ForceMode2D.Impulse);

        // BALL_START_GO is posted only on the first push.
        if (!isFirstStartGo) {

            NotificationCenter.getI.postNotification(BALL_START_GO, gameObject);

            isFirstStartGo = true;

        }

        if (!isShowHint) {
            if (timeInGo == 30) {
                isShowHint = true;

                if (ClassFingerStart2.FingerStart2 != null) {
                    ClassFingerStart2.FingerStart2.iconSelected();
                }

            }
        }
    }

    /// <summary>
    /// Before the first push, it fills the gap from lastPos to the ball with copies every 0.2 world
    /// units, since ClassMath works in hundredths and the step is 20, and then moves lastPos up to
    /// the ball. After the first push, it places one copy per step at the ball.
    /// </summary>
    void drawTrassa() {
        correctLastPos();
        if (!isFirstStartGo) {
            ArrayList arrPointForDraw = ClassMath.getArrPointsOnSegment(lastPos, transform.position, 20);

            foreach (var item in arrPointForDraw) {
                Instantiate(prefabTrass, (Vector3)item, Quaternion.identity,transform.parent);

            }
            lastPos = transform.position;
        }
        else {

            Instantiate(prefabTrass, transform.position, Quaternion.identity,transform.parent);

        }
    }

    /// <summary>
    /// When the ball has not moved, the segment is empty and draws nothing. Every few still steps
    /// lastPos is nudged by up to 0.02 on each axis, so the next segment yields one point.
    /// </summary>
    private void correctLastPos() {
        if ( Vector3.Equals(lastPos,transform.position))  {
            if (--pauseTrace < 0) {
                float forX = UnityEngine.Random.Range(-0.02f, 0.02f);
                float forY = UnityEngine.Random.Range(-0.02f, 0.02f);
                lastPos.x += forX;
                lastPos.y += forY;

                pauseTrace = UnityEngine.Random.Range(2, 7);
            }
        }
    }

    /// <summary>
    /// Touching water always blows the ball up, with the default force.
    /// </summary>
    public override void inWaterEnter() {
        base.inWaterEnter();
        startBlowAndDesroy();
    }
    /// <summary>
    /// Empty override, so wind does nothing to the ball.
    /// </summary>
    public override void effectFromVeter() {

    }
    /// <summary>
    /// TestMesh and ClassGroundBase count as ground and only schedule sparks at the first contact
    /// point. Any other collider sets off the boom with kForce. Hits are ignored after destruction
    /// has started or after a cancel.
    /// </summary>
    public override void detectDamage(Collision2D collision, bool isRepeateFromOtherObject = false) {
        if (!isDestroyStart) {
            if (!isStartCancel) {
                GameObject other = collision.gameObject;
                if (other.GetComponent<TestMesh>() != null || other.GetComponent<ClassGroundBase>() != null) {
                    ContactPoint2D contact = collision.contacts[0];
                    createIskry(contact.point);
                }
                else {
                    startBlowAndDesroy(kForce);
                }

            }
        }
    }

    bool isIskry;
    Vector3 contactWithGround;
    private void createIskry(Vector3 contact) {
        isIskry = true;
        contactWithGround = contact;
    }

    /// <summary>
    /// Blows in the first two live steps are ignored, so the ball is not caught by a blow in the
    /// moment it appears.
    /// </summary>
    public override void startDestroyFromBlow() {
        if (!isAllowDestroyFromBlow) {
            return;
        }
        if (timeLive < 2) {
            return;
        }
        startBlowAndDesroy();
    }
    /// <summary>
    /// The collider is removed first so no further hits arrive. The grow-in is stopped by name, and
    /// cancel then shrinks the ball.
    /// </summary>
    public  void cancelFireBall() {
        isStartCancel = true;
        Destroy(GetComponent<CircleCollider2D>());
        StopCoroutine("moveFirst");
        StartCoroutine(cancel());
    }
    /// <summary>
    /// Shrinks 0.03 per step; from scale 1 it takes 34 steps, dipping to -0.02, before being
    /// snapped to 0 and marked not alive.
    /// </summary>
    IEnumerator cancel() {

        float scale = transform.localScale.x;
        while (transform.localScale.x > 0) {
            transform.localScale = new Vector3(scale -= 0.03f, scale, scale);
            yield return new WaitForFixedUpdate();
        }
        transform.localScale = new Vector3(0, 0, 0);

        isLive = false;
    }


    public override void startBlowAndDesroy(float kForce = 1) {

        // Every trace copy is cleared before the boom, fragments and sound, and BALL_DESTROYED is
        // posted last.
        ClassTraceFireBall.DestroyAll();

        objBoom.startBoom(gameObject, kForce, transform.position);
        createOskoloks();

        ClassLevelController.LevelController.playSound(soundBoom, 0.55f);

        NotificationCenter.getI.postNotification(BALL_DESTROYED, gameObject);

    }


    /// <summary>
    /// Each removal must match a callback registered in Start, or that handler would keep being
    /// called after the ball is gone.
    /// </summary>
    public override void destroy() {
        StopAllCoroutines();

        NotificationCenter.getI.removeCallback(ClassBaseIconDisaster.MOUSE_DOWN_HAPPENED, someButtonPress);
        NotificationCenter.getI.removeCallback(ClassBaseIconDisaster.DISASTER_SELECTED, someDisasterSelected);
        NotificationCenter.getI.removeCallback(ClassBaseIconDisaster.DISASTER_UNSELECTED, someDisasterUnselected);
        NotificationCenter.getI.removeCallback(ClassBaseIconDisaster.DISASTER_OVER, someDisasterUnselected);
        NotificationCenter.getI.removeCallback(ClassBaseIconDisaster.DISASTER_START, someDisasterUnselected);
        NotificationCenter.getI.removeCallback(ClassBaseButton.BUTTON_DOWN, someButtonPress);
        base.destroy();
    }

}
