using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Every started dynamic object is kept in the static ArrDynamicObjClass; destroy() must remove it
/// so the static loops do not reach a dead object.
/// </summary>
public class ClassDynamicObjects : ClassStaticObjects
{

    public static ArrayList ArrDynamicObjClass=new ArrayList();//массив дин объектов
    public bool isTestOutScreen = true;
    public float kVeter = 1;
    public bool isReactOnVeter = true;//реагирует ли на ветер
    public bool isCalculateMaxSpeed = true;//нужно ли высчитывать максимльную скорость, что бы выставить интенсивность падающей воды
    public bool isSleepInFirst = true;//нужно ли объект засыпить в самом начале
    private bool isStartVeter = false;//началось ли дуновение ветра
    public string ignorWakeUpFromDisaster = string.Empty;//если указать имя катастрофы, то данный объект не будет просыпаться при ее запуске
    [HideInInspector]
    public bool isInWater = false;//находится ли в воде
    /// <summary>
    /// Static and never reset here, so it holds the largest speed seen by any object with
    /// isCalculateMaxSpeed.
    /// </summary>
    public static float MaxSpeed = 0;//максимальна яскорость для вывода волны воды в tsunami

    //регистрируем объект в списке дин объектов
     public override void Start()
    {
        base.Start();
        isRealDynamicBody = true;
        ArrDynamicObjClass.Add(this);
    }

    //засыпме все dynamic объекты
    public static void SetAllToSleep()
    {
        foreach (ClassDynamicObjects obj in ArrDynamicObjClass)
        {
            if(obj != null && obj.body != null)
            {
                if(obj.isSleepInFirst)
                    obj.body.Sleep();
            }
        }
    }

    //будим им всем
    public static void SetAllWakeUp()
    {
        // An object whose ignorWakeUpFromDisaster matches a started disaster stays asleep; an
        // empty name never matches.
        ArrayList arr = ClassBaseIconDisaster.GetNameStartedDisasters();
        foreach (ClassDynamicObjects obj in ArrDynamicObjClass)
        {
            if(obj != null && obj.body != null)
            {
                bool isAllowWakeUp = true;
                foreach(string str in arr)
                {
                    if(obj.ignorWakeUpFromDisaster != string.Empty && obj.ignorWakeUpFromDisaster == str)
                    {
                        isAllowWakeUp = false;
                        break;
                    }
                }
                if(isAllowWakeUp)
                   obj.body.WakeUp();
            }
        }
    }

    public override void FixedUpdate()
    {
        base.FixedUpdate();

        if(isStartVeter)
            effectFromVeter();//создаем эффект от дуновения ветра

        //только если объект не неподвижен
        if (!body.isKinematic)
        {
            float speed = body.velocity.magnitude;
            //отсекаем малые скорости
            if(speed != 0 && speed < 0.01f)
                body.velocity = new Vector2(0,0);
            //запоминаем максимальную скорость
            if(isCalculateMaxSpeed && speed > MaxSpeed)
                MaxSpeed = speed;
            if( isTestOutScreen )
                testOutScreen();
        }
    }

    //создаем эффект от дуновения ветра
    public virtual void effectFromVeter()
    {
        if(isPause)
            return ;
        float mass=body.mass;
        // Wind pushes along negative x, scaled by mass so every object gets the same acceleration
        // whatever its weight.
        body.AddForceAtPosition(new Vector2(-kVeter * ClassIconController.coursVeter*mass,0) ,body.position);
    }

    //начинаем или останавливаем дуновения ветра
    public static void StartOrStopVeterAll(bool isStart)
    {
        foreach(ClassDynamicObjects obj in ArrDynamicObjClass)
        {
            obj.startOrStopVeter(isStart);
        }
    }

    void startOrStopVeter(bool isStart)
    {
        isStartVeter=isStart;
    }

    //устанавливаем кинематику для всех дин объектов
    public static void SetRealDymanic()
    {
        foreach(ClassDynamicObjects obj in ArrDynamicObjClass)
            if(obj.body)
            {
                // Objects with isRealDynamicBody set become dynamic; all others become kinematic.
                obj.body.isKinematic=!obj.isRealDynamicBody;
            }
    }

    public override void destroy()
    {
        ArrDynamicObjClass.Remove(this);
        base.destroy();
    }
}
