/*
 * Oil that, when it breaks, leaves a fire on the top edge of its box collider, either at its
 * current position or at its start position.
 */
using UnityEngine;

public class ClassMaslo:ClassDestroyObjects {
   public GameObject fire;
   public bool isFireStateInStartPos;//true-создать огонь на начальной позиции, false-огонь на образовавшийся позиции масла
   private Vector3 startPos;
    public override void Start()
    {
        base.Start();
        // Thresholds of 99999 keep computed impacts below the crack and destroy levels.
        createOwnPhysicParam(99999,99999);
        // It breaks only after 200 onFire ticks, and blows do not push it.
        timeInFire2=200;
        isAllowImpFromBlow=false;
        startPos=transform.position;
    }

    public override void createOskoloks()
    {
        base.createOskoloks();
        GameObject fireInst=Instantiate(fire,transform.position,Quaternion.identity);
        BoxCollider2D col=GetComponent<BoxCollider2D>();
        //огонь ставим на верхнюю грань коллизии масла
        float posY;
        Vector3 posFire;
        if(isFireStateInStartPos==false)
        {
            // The fire goes half the collider height above the centre: y 2 and height 1 give 2.5.
            posY=transform.position.y+col.size.y/2;
            posFire=new Vector3(transform.position.x,posY,0);
        }
        else
        {
            posY=startPos.y+col.size.y/2;
            posFire=new Vector3(startPos.x,posY,0);
        }
        fireInst.transform.position=posFire;
    }

    public override void startBlowAndDesroy(float kForce=1)
    {
        base.startBlowAndDesroy(0);//0-для того, что бы не разбросадло осколки
    }
    public override void destroy()
    {
        base.destroy();
    }
}
