using UnityEngine;


/**
 * грунт. Те объект - прямоугольник, который надо создать 
 * в разрезе "Razlom"(разлом). Он должен разделиться на 2-е части, породив один новый по Хвсей видимости объект и пересложить старый. 
 * Приходится использовать именно строго такси способ для права последующего изменения
 * видимости грунта. Так как шрифт не позволяет получать пиксели определенных координат.
 * 
 * По умолчанию есть физика тела, но она отключается для тел, которые создаются при разломе.
 * 
 * Здесь есть описание линий. Описываемый прямоугольник создает для лучшей видимости линию.
 * 
 * 
 */
public class ClassGroundBase : ClassStaticObjects
{
	public Camera cam;
	
	GameObject myLine;
	LineRenderer lr;
	
	public Material matLine;
	BoxCollider2D boxCollider;
	
	public override void Start ()
	{
		base.Start ();
		if(cam == null)
		{
			cam = Camera.main;
		}
		boxCollider =  GetComponent<BoxCollider2D>();
		
	}
	
	public void createLine(){
		
		myLine = new GameObject();
		myLine.name = name+"_line";
		
		myLine.AddComponent<LineRenderer>();
		lr = myLine.GetComponent<LineRenderer>();
		lr.material =  matLine;
		
		Color cl = new Color(0.2f,0.4f,0.4f,0.9f);
		
		lr.SetColors(cl,cl);
		lr.SetWidth(0.08f, 0.08f);
		// Drawn on the "lineRock" sorting layer; that layer must exist in the project.
		lr.sortingLayerName = "lineRock";
		
		updateLine();
	}
	
	public void updateLine(){
		
		
		Vector2 sizeCollider = boxCollider.size;
		// Collider size halved gives the outline's half extents around the object's position.
		float x = sizeCollider.x/2f;
		float y = sizeCollider.y/2f;
		Vector2 posObj = transform.position;
		
		// Seven points trace the rectangle edges with some sides drawn twice, ending where it
		// started so the outline is closed.
		Vector3[] p = new Vector3[7];
		p[0] = new Vector3(posObj.x + x,posObj.y + y,0);
		p[1] = new Vector3(posObj.x + x,posObj.y - y,0);
		p[2] = new Vector3(posObj.x - x,posObj.y - y,0);
		p[3] = new Vector3(posObj.x - x,posObj.y + y,0);
		p[4] = new Vector3(posObj.x - x,posObj.y - y,0);
		p[5] = new Vector3(posObj.x + x,posObj.y - y,0);
		p[6] = new Vector3(posObj.x + x,posObj.y + y,0);
		
		// Vertex count must be set before positions, or extra points are dropped.
		lr.SetVertexCount(p.Length);
		lr.SetPositions(p);
	}
	
	public override void removeFirstIfOutOfScreen(){}
	public override void destroy ()
	{
		// The line object is separate from the ground, so it is destroyed here by hand.
		DestroyObject(lr);			
		DestroyObject(myLine);		
		
		base.destroy ();
	}
}
