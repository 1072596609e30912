using UnityEngine;

public class ClassStaticObjects : ClassBaseGameObject
{
    public float ownFriction;
    public float ownBounciness;
    public float timeWaitDestroy = 0.1f;//время ожидания в разрушении
    public int timeInFire2 = 100;//время до начала сгорания
    public float koefImpFromBlow=1;//коэфициент усиления действия от взрыва
    public bool isAllowImpFromBlow=true;//разрешено ли применять импульс от взрыва
    public float impactToDestroy;//сила удара для заранего определения - разрушения
    public float impactToCrack;//сила для заранего определения трещины
    [HideInInspector]
    public int waitStartFirstToSleep=0;//ожидание перед первым засыпанием
    public bool isRealDynamicBody;//true-указывает что данный объект, должен иметь вес, так как может стать кинематиком, например, дырки от пчел
    [HideInInspector]
    public Rigidbody2D body;
    public override void Start()
    {
        base.Start();
        body=GetComponent<Rigidbody2D>();
    }

    public virtual void FixedUpdate()
    {
    }

    public virtual void onFire(ClassFire classObjfire)
    {
        if(isPause)
            return ;
        // Counts down once per onFire call while not paused; ClassDestroyObjects acts when it
        // reaches zero.
        timeInFire2--;
    }

    public virtual void onBlow(Vector3 posBlow,float kForce=1)
    {
        if(isAllowImpFromBlow)
        {
            Vector2 posParam=this.transform.position;
            // The impulse grows with distance from the blow centre, since the offset is not
            // normalised, e.g. mass 2 at 1 unit away gives an impulse of 10.
            float imp=5*body.mass*kForce*koefImpFromBlow;
            Vector2 posImp=new Vector2((posParam.x-posBlow.x)*imp,(posParam.y-posBlow.y)*imp);
            body.AddForce(posImp,ForceMode2D.Impulse);
        }
    }
}
