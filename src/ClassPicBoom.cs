/*
 * Registers itself as the static PicBoom, starts fully transparent and begins fading in one second
 * after Start. iconSelected fades it out through startAlphaTo0. destroy clears the static
 * reference before the base destroy runs.
 */
using UnityEngine;

public class ClassPicBoom : ClassBaseGameObject
{

    public static ClassPicBoom PicBoom = null;

    public override void Start()
    {
        base.Start();
        PicBoom = this;
        Color cc = render.material.color;
        cc.a = 0f;
        render.material.color = cc;
        Invoke("startA", 1f);
    }

    private void startA()
    {
        //СТАРТ
        startAlphaFrom0To(1f, 0.05f);
    }

    public void iconSelected()
    {
        //фишка пропадает
        startAlphaTo0(true, 0.1f);
    }

    public override void destroy()
    {
        PicBoom = null;
        base.destroy();

    }
}
