/*
 * Glass that plays crack sounds on its first crack and one of five break sounds when it shatters.
 * It scales collision force by the tag of the object it hits and ignores bees.
 */
using UnityEngine;

public class ClassGlass:ClassDestroyObjects
{
    static int NumSound=0;
    public AudioClip[] arrTresk;
    public AudioClip[] arrBreak;
    [HideInInspector]
    public AudioSource audioSource;
    public float baseImpactToDestroy=15.0f;
    public float baseImpactToCrack=10.0f;
    public float breakEgg = 1;//коэфициент разбивания для объекта указанного
    public float breakStone = 5;
    public float breakShip = 10;
    public float breakGround = 1;

     public override void Start()
    {
        base.Start();
        audioSource=gameObject.AddComponent<AudioSource>();
        // The argument order matches createOwnPhysicParam, which takes the crack threshold first
        // and the destroy threshold second.
        createOwnPhysicParam(baseImpactToCrack,baseImpactToDestroy);
    }

    public override void detectDamage(Collision2D collision,bool isRepeateFromOtherObject=false)
    {
        //пчела не может разбить стекло
        if(collision.gameObject.tag!="bee")
        {
            base.detectDamage(collision,isRepeateFromOtherObject);
        }
    }

    //если дробим на две часту
    public override void setCrackFromCollision(Collision2D collision,float force)
    {
        if(isCrakStart==false)
        {
            // Random.Range(1,10) yields 1 to 9, so each check passes 4 times in 9. arrTresk needs
            // at least three clips.
            if(Random.Range(1,10)>5)
                Sound.Play(audioSource,arrTresk[1],1f,false,false,true);
            else 
                Sound.Play(audioSource,arrTresk[0],1f,false,false,true);
            if(Random.Range(1,10)>5)
                Sound.Play(audioSource,arrTresk[2],1f,false,false,true);
        }
        base.setCrackFromCollision(collision,force);
    }

    public override void createOskoloks()
    {
        // NumSound is static, so all glass objects share one cycle from 1 to 5. After 5 it wraps
        // to 1 and plays arrBreak[0], so arrBreak needs five clips.
        ++ NumSound;
        if(NumSound>5)
            NumSound=1;
        ClassLevelController.LevelController.playSound(arrBreak[NumSound-1],1);
        base.createOskoloks();
    }
    
    public override float getForceCollideObject(Collision2D collision)
    {
        // Example: a relative speed of 1.5 gives 2.25*10 = 22.5, and breakShip 10 makes it 225
        // against a ship.
        float damage = base.getForceCollideObject(collision);
        if(collision.gameObject.tag=="ship")
            damage *= breakShip;
        if(collision.gameObject.tag=="egg")
            damage *= breakEgg;
        if(collision.gameObject.tag=="stone")
            damage *= breakStone;
        if(collision.gameObject.tag == "ground")
            damage *= breakGround;
        return damage;
    }
}
