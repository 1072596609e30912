/*
 * Dynamite that lights its fuse on the first qualifying hit and, after a countdown shown as text
 * and driven by fixed updates, explodes through the inherited blow path. Once anything sets
 * isDestroyStart, the countdown starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClassDymanit:ClassDestroyObjects {
    private int timeBeforBlow=0;
    public Text textTimer;
    private int timerText=0;
    private int timer=0;
    public AudioClip soundFitil;
    public GameObject ignorObject;//этот объект будет игнорироватся в столкновении
    public float kForce = 1;
    public int sizeStep = 20;
    private int step=3;
    private AudioSource audioSours;
    public bool isDynamicBodyForJoint=true;//установлено ли реальное состояния дин. объекта (веса и тд)
    public override void Start()
    {
        base.Start();
        isRealDynamicBody = isDynamicBodyForJoint;
        audioSours=gameObject.AddComponent<AudioSource>();
        // A crack threshold of 99999 and a destroy threshold of 0.01 send nearly any hit straight
        // to setDamageFromCollision.
        createOwnPhysicParam(99999,0.01f);
        timeInFire2 = 40;
        isAllowImpFromBlow = false;
        textTimer.enabled=false;
    }

    public override void FixedUpdate()
    {
        base.FixedUpdate();
        // With sizeStep 20 the digit shows 3, 2, 1 and then 0, changing every 20 fixed frames. The
        // blow fires when step reaches -1, 80 frames after the fuse is lit.
        if(isDestroyStart)
            if(++timer==sizeStep)
            {
                timer=0;
                if(--step==-1)
                {
                    textTimer.enabled=false;
                    startBlowAndDesroy(kForce);
                }
                textTimer.text=step.ToString();
            }
    }

    //сила создания бликов
    public override Vector2 getImpForOskoloks()
    {
        return new Vector2(1.5f,1.8f);
    }
    public override Vector2 getRotationForOskoloks()
    {
        return new Vector2(0.1f,0.3f);
    }

    public override void setDamageFromCollision(Collision2D collision,float force)
    {
        //не обрабатываем столкновение с игнорируемым объектом
        if(ignorObject==collision.gameObject)
            return ;
        // isDestroyStart also stops further detectDamage calls, so the fuse lights only once.
        if(isDestroyStart==false)
        {
            Sound.Play(audioSours,soundFitil,0.4f,false,false,true);
            isDestroyStart=true;
            textTimer.enabled=true;
            textTimer.text=step.ToString();
        }
    }

    public override void destroy()
    {
        base.destroy();
    }
}
