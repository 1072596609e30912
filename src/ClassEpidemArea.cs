using UnityEngine;

public class ClassEpidemArea:ClassBaseGameObject
{
    private bool isStartHide=false;//началось ли скрытие зоны эпидемии
    private int timeActionEpidemia=0;//время начала зарождения датчиков эпидемии
    public EggEpidem eggParentObjectClass;//кто родитель эпидемии
    /// <summary>
    /// The area follows the tSkelet of its source until it starts hiding; once hiding has begun it
    /// stays where it is while it fades.
    /// </summary>
    public override void Update()
    {
        base.Update();
        if(isStartHide==false)
        {
            // Once the source egg is destroyed, the zone fades out through startHide.
            if(eggParentObjectClass!=null)
            {//если тот кто вызвал эпидему существует, то с ним устанавливаем позицию
                Vector3 posEgg=new Vector3(eggParentObjectClass.tSkelet.transform.position.x,eggParentObjectClass.tSkelet.transform.position.y,0);
                transform.position=posEgg;//(новое положения яйца с эпидемии)
            }
            else//исчезаем
                startHide();
        }
    }

    public void startHide()
    {
        isStartHide=true;
        startAlphaTo0(true,0.05f);
    }

    void OnTriggerStay2D(Collider2D other)
    {
        GameObject obj=other.gameObject;
        // Each egg inside the trigger is told on every physics step it stays there.
        if(obj.GetComponent<Egg>()!=null)
        {
            obj.GetComponent<Egg>().setInEpidemArea(other);
        }
    }
}
