using UnityEngine;
public class ClassWood : ClassDestroyObjects
{
    public float baseImpactToDestroy;
    public float baseImpactToCrack;
    private bool isBlack=false;
    public AudioClip soundBreak;

    public override void Start()
    {
        base.Start();
        createOwnPhysicParam(baseImpactToCrack,baseImpactToDestroy);
    }

    /// <summary>
    /// Fire turns the wood black instead of breaking it at once; breaking is left to
    /// endActionBlack.
    /// </summary>
    public override void startDestroyFromFire()
    {
        //первый раз дерево в огне, те балка загорелась
        startToBlack(0.2f,0.01f);
    }

    public override void endActionBlack()
    {
        isBlack=true;
        //если за пределами указано что может разрушаться от огня, то разрушает, иначе нет
        if(isAllowDestroyFromFire==true)
            createOskoloks();
    }

    //сила создания бликов
    public override Vector2 getImpForOskoloks()
    {
        // Burnt wood falls apart with much weaker impulse and spin.
        if(isBlack)
            return new Vector2(0.2f,0.3f);
        else
            return new Vector2(1.6f,2.1f);
    }

    public override void detectDamage(Collision2D collision,bool isRepeateFromOtherObject=false )
    {
        //пчела не разбивает дерево
        if(collision.gameObject.tag!="bee")
            base.detectDamage(collision,isRepeateFromOtherObject);
    }

    public override void createOskoloks()
    {
        ClassLevelController.LevelController.playSound(soundBreak,0.5f);
        base.createOskoloks();
    }

    public override Vector2 getRotationForOskoloks()
    {
        if(isBlack)
            return new Vector2(0.01f,0.02f);
        else
            return new Vector2(0.2f,0.5f);
    }
}
