using UnityEngine;
using System.Collections;

/// <summary>
/// Breakable object: decides between crack, shatter and blow-up from collisions, fire and
/// explosions, and sets isDestroyStart once destruction begins so later hits are ignored.
/// </summary>
public class ClassDestroyObjects:ClassDynamicObjects
{
    public string destoryFromTagObject="?";
    public float kRadiusBlow=1;//радиус взрыва для блоя от ClassBlow
    public bool isAllowDestroyFromFire=true;//разрешено ли разрушаться от огня
    public bool isAllowDestroyFromBlow=true;//разрешено ли разрушать от взрыва
    [HideInInspector]
    public bool isAllowDestroyFromCollision=true;//разрешено ли разрущать от удара
    private int timeInLive=0;
    /// <summary>
    /// Until 20 fixed steps have passed, collision damage is not checked at all, so objects are not
    /// broken by physics contacts settling on spawn.
    /// </summary>
    private bool isAlowFirstDetectDamage=false;//после 20 фреймов в игре, проверка на урон начинает работать, дабы при появлении объетов не происходило их разрушение из-за физических щелчков
    public GameObject oskolki;
    public Sprite picCrak;
    public GameObject blow;
    public GameObject destroyWithObject;//если с этим объектом разрушается указанный
    public GameObject destroyFromObject;//если этот объект ударен с таким, то они разрушаются
    public bool isDestroyWithObjectWithOskolok;//если этот объект разрушается с объектом с помощью destroyWithObject. то он так же создает блики, если уставнлен этот флаг
    [HideInInspector]
    public bool isDestroyStart=false;//начато ли разрушение, что бы не делать действия несколько раз при попадании в объект несколько других объектов по отдельности
    [HideInInspector]
    public bool isCrakStart=false;//произошла ли поломка
    bool isActionAnalizeImpuls = false;
    bool isStartDestroyFromCollision=false;//начать ли разрушения из-за удара
    bool isWaitAfterCrack;

     public override void Start()
    {
        base.Start();
    }

    /// <summary>
    /// Subclasses pass their thresholds here; note the order is crack first, then destroy. A
    /// friction or bounciness above zero copies the shared material so other colliders sharing it
    /// are not changed.
    /// </summary>
    public virtual void createOwnPhysicParam(float baseCrack, float baseImpact)
    {
        impactToDestroy=baseImpact;
        impactToCrack=baseCrack;
        //устанавливаем собственный физический материал, если заданы трение или упругость
        if(ownFriction>0||ownBounciness>0)
        {
            Collider2D box=GetComponent<BoxCollider2D>();
            if(box==null)
                box=GetComponent<CircleCollider2D>();
            if(box!=null)
            {
                // A copy is made because writing to the shared material would alter every collider
                // that uses it.
                PhysicsMaterial2D mater=box.sharedMaterial!=null?PhysicsMaterial2D.Instantiate(box.sharedMaterial):new PhysicsMaterial2D();
                if(ownFriction>0)
                    mater.friction=ownFriction;
                if(ownBounciness>0)
                    mater.bounciness=ownBounciness;
                box.sharedMaterial=mater;
            }
        }
    }

    public override void FixedUpdate()
    {
        base.FixedUpdate();
        if(isAlowFirstDetectDamage==false)
            if(++timeInLive==20)
                isAlowFirstDetectDamage=true;
    }

    public override void onFire(ClassFire classObjfire)
    {
        if(isDestroyStart==false)
        {
            base.onFire(classObjfire);
            // Fire destruction starts only on the exact step the countdown reaches zero; later
            // calls see a negative value and do nothing more.
            if(timeInFire2==0)
                startDestroyFromFire();
        }
    }

    public override void onBlow(Vector3 posBlow,float kForce=1)
    {
        if(isDestroyStart==false)
        {
            base.onBlow(posBlow,kForce);
            startDestroyFromBlow();
        }
    }

    public virtual void startDestroyFromFire()
    {
        //если разрушение от огня запрещено
        if(isAllowDestroyFromFire==false)
            return ;
        startBlowAndDesroy(1);
    }

    public virtual void startDestroyFromBlow()
    {
        //если разрушение от взрыва запрещено
        if(isAllowDestroyFromBlow==false)
            return ;
        startBlowAndDesroy(1);
    }

    /// <summary>
    /// With a blow prefab set, the blow is responsible for destroying this object; without one,
    /// fragments are made right away.
    /// </summary>
    public virtual void startBlowAndDesroy(float kForce=1)
    {
        isDestroyStart=true;
        if(blow!=null)
        {//если указан взрыв, то он разрушит предмет, после взрывы с объектом
            GameObject blowIns=Instantiate(blow,transform.position,Quaternion.identity);
            blowIns.GetComponent<ClassBlow>().parentObj=gameObject;
            blowIns.GetComponent<ClassBlow>().kForce=kForce;
            blowIns.GetComponent<ClassBlow>().kRadius=kRadiusBlow;
        }
        else
            createOskoloks();
    }

    //вызывается скриптом анимации
    public virtual void OnMiddleAnimation()
    {
        createOskoloks();
    }

    public virtual void OnCollisionEnter2D(Collision2D collision)
    {
        if(isDestroyStart)
            return ;
        if(isAllowDestroyFromCollision==false)
            return ;
        if(isAlowFirstDetectDamage==true)
            detectDamage(collision);
    }

    public virtual void OnCollisionStay2D(Collision2D collision)
    {
        if(isDestroyStart)
            return ;
        if(isAllowDestroyFromCollision==false)
            return ;
        if(isAlowFirstDetectDamage==true)
            detectDamage(collision);
    }

    /// <summary>
    /// Order matters: a matching destroyFromObject or tag skips the force check and destroys
    /// outright, otherwise force is compared with impactToDestroy first and then impactToCrack. An
    /// impactToDestroy of zero turns off collision damage entirely.
    /// </summary>
    public virtual void detectDamage(Collision2D collision,bool isRepeateFromOtherObject=false )
    {
        GameObject obj=collision.gameObject;
        bool isAllowDestroy=false;//разрушать ли напрямую, без расчета силы удара
        if(isDestroyStart==false)
        {
            //если разрешается такое разрушение
            if(destroyFromObject==obj)
            {
                isAllowDestroy=true;
            }
            if(destoryFromTagObject==obj.tag)
            {
                isAllowDestroy=true;
            }
            //если не стоит на нуле сила, необходимая для дробления
            if(impactToDestroy!=0)
            {
                //если предмет в начальном положении после сброса трещины
                if(isWaitAfterCrack==false)
                {
                    if(isAllowDestroy==true)
                    {//если объект с которым столкновение - последняя стадия, то бьем напрямую - делаем разрушения
                        // 9999 only stands for a force big enough to guarantee destruction.
                        setDamageFromCollision(collision,9999);
                    }
                    else
                    {//вычисляем силу удара
                        float impact=getForceCollideObject(collision);
                        if(impact>=impactToDestroy)
                        {
                            setDamageFromCollision(collision,impact);
                        }
                        else if(impact>=impactToCrack)
                        {//трещину делаем только один раз
                            if(isCrakStart==false)
                            {
                                setCrackFromCollision(collision,impact);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// The crack sprite, halving of impactToDestroy and the one-second wait apply only if picCrak
    /// is set; isCrakStart is set either way, so a second crack is never applied. Example: a
    /// threshold of 15 becomes 7.5 after the first crack.
    /// </summary>
    public virtual void setCrackFromCollision(Collision2D collision,float force)
    { 
        if(picCrak!=null&&isCrakStart==false)
        {//устанавливаем трещины
            (render as SpriteRenderer).sprite = picCrak;
            impactToDestroy/=2;
            isWaitAfterCrack=true;
            Invoke("waitAfterCrack",1f);
        }
        isCrakStart=true;//делаем только первую трешину при нескольких столкновениях
    }

    void waitAfterCrack()
    {
        isWaitAfterCrack=false;
    }

    /// <summary>
    /// Runs only once per object. With timeWaitDestroy at zero it shatters immediately, otherwise
    /// it cracks first and shatters after the delay.
    /// </summary>
    public virtual void setDamageFromCollision(Collision2D collision,float force)
    {
        if(isStartDestroyFromCollision==false)
        {
            isStartDestroyFromCollision=true;
            if(timeWaitDestroy==0)
                createOskoloks();
            else
            {//только первый раз создаем трещину, после ждем первой трещины
                setCrackFromCollision(collision,force);

                StartCoroutine(waitDestroyFromCollision());
            }
        }
    }

    IEnumerator waitDestroyFromCollision()
    {
        yield return new WaitForSeconds(timeWaitDestroy);
        createOskoloks();
    }

    /// <summary>
    /// Fragments copy this object's rotation, scale, colour and velocity. isLive is cleared so the
    /// object leaves the analysis system, and a linked destroyWithObject is broken with it.
    /// </summary>
    public virtual void createOskoloks()
    {
        isDestroyStart=true;
        //если есть осколки к объекту
        if(oskolki!=null)
        {
            GameObject instancesOsk=Instantiate(oskolki,transform.position,transform.rotation);
            instancesOsk.transform.localScale=transform.localScale;
            ClassOskolkiMasloAll oskClass=instancesOsk.GetComponent<ClassOskolkiMasloAll>();
            if(oskClass!=null)
                oskClass.setData(getImpForOskoloks(),getRotationForOskoloks(),render.material.color,body.velocity);
        }
        if(destroyWithObject!=null)
        {
            destroyWithObject.GetComponent<ClassDestroyObjects>().destoyFromOtherObject();
        }
        isLive=false;//убираем элемент из системы анализа
    }

    //destroyWithObject
    //если с этим объектом ломается
    public virtual void destoyFromOtherObject()
    {
        if(isDestroyStart==true)
            return ;
        //если осколки должны отображать блики
        if(isDestroyWithObjectWithOskolok==false)
            gameObject.SetActive(false);
        else//создаем блики
            createOskoloks();
    }

    //определяем силу столкновения
    public virtual float getForceCollideObject(Collision2D collision)
    {
        // Squared relative speed times ten, e.g. a speed of 2 gives 40.
        return collision.relativeVelocity.sqrMagnitude*10;
    }

    //сила создания бликов
    public virtual Vector2 getImpForOskoloks()
    {
        return new Vector2(1.6f,2.1f);
    }
    public virtual Vector2 getRotationForOskoloks()
    {
        return new Vector2(0.1f,0.3f);
    }

}
