using UnityEngine;

/**
 * Класс "Разлом" - основной класс, класс-объект грунт. Те объект - прямоугольник, который надо создать 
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
public class ClassGroundRazlom : ClassGroundSeisma
{
	public static string CREATE_RAZLOM = "CREATE_RAZLOM";

	float scaleKoord = 0;
	public SpriteRenderer  spriteRender;
	public GameObject ground; 
	
	int timeAction = 0;
	public static int IDD = 0;
	int idd = 0;
	[HideInInspector]
	public float groundHalfWidth = 0;	
	
	public float deltaRectTextureX = 0;

	bool isStartRazlom;
	
	public override void Start ()
	{
		base.Start ();
		IDD ++;
		idd = IDD;

		spriteRender =  GetComponent<SpriteRenderer>();
        groundHalfWidth =  spriteRender.bounds.extents.x;
		float widthSprite = groundHalfWidth * 2 / transform.localScale.x;
		float widthTexture =  spriteRender.sprite.texture.width;
        // This computed ratio is overwritten at once; only the fixed 100 is used.
        scaleKoord = widthTexture / widthSprite;
		
		// World units times 100 give texture pixels; e.g. a 2.5-unit wide ground becomes a
		// 250-pixel sprite rect.
		scaleKoord = 100; // расчитал эмпирически
		
		createTextureWithScale_1x1(transform.position.x - groundHalfWidth ,transform.position.x + groundHalfWidth,deltaRectTextureX);		
		createLine();
	}

	public void cancelRazlom()
	{
		isStartRazlom = false;
	}
	private void createTextureWithScale_1x1(float leftX,float rightX, float deltaX = 0)
	{
		isStartRazlom = false;
		
		leftX *= scaleKoord;
		rightX *= scaleKoord;
		deltaX *= scaleKoord;
		
		float width = rightX - leftX;
		float height = spriteRender.bounds.extents.y * 2f * scaleKoord;
				
		float newPosX = leftX + width/2f;
		
		Vector3 scale = transform.localScale;
		BoxCollider2D boxCollider = GetComponent<BoxCollider2D>();
		// Scale is folded into the collider size before scale is reset to 1, so the collider keeps
		// its world size.
		boxCollider.size = new Vector3(boxCollider.size.x * scale.x,boxCollider.size.y * scale.y, 0);	
		transform.localScale = new Vector3(1,1,0);
		Texture2D myTextureOrig = spriteRender.sprite.texture;
		
		Vector2 sizeRect = new Vector3(width,height,0);
		Vector2 sizeTexture = new Vector3(myTextureOrig.width,myTextureOrig.height);
		
		// The rect is clamped to the texture, since Sprite.Create rejects a rect outside it.
		if(sizeRect.x > myTextureOrig.width)sizeRect.x = myTextureOrig.width;
		if(sizeRect.y > myTextureOrig.height)sizeRect.y = myTextureOrig.height;
		
		
		// The rect is anchored to the top of the texture, so shorter ground shows the top strip.
		float startYSprite =  sizeTexture.y - sizeRect.y;
		// deltaX shifts the rect along the texture, so each split piece keeps showing its own part
		// of the picture.
		Rect myRectangle = new Rect(deltaX,startYSprite,sizeRect.x,sizeRect.y);
		Sprite newSprite = Sprite.Create(myTextureOrig,
		                                      myRectangle,
		                                      new Vector2(0.5f, 0.5f));
		
		spriteRender.sprite = newSprite;
	}

	public override void FixedUpdate ()
	{
		base.FixedUpdate ();
		if(isStartRazlom){
			
			timeAction ++;
			
			// The split happens on the fifth physics step after createRazlom, and the event
			// follows one step later.
			if(timeAction == 5)
			{				
				makeNew2Grounds();	
			}
			
			if(timeAction == 6)
			{			
				NotificationCenter.getI.postNotification(ClassGroundRazlom.CREATE_RAZLOM,gameObject);	 
				// The old ground is marked dead after the two new pieces exist.
				isLive = false;
			}
		}
	}

	float nozhLeftX;
	float nozhRightX;
	
	// запуск разлома: запуск эффекта колыбели и уМ. разлома
	public void createRazlom()
	{
		
		// Repeat calls during a running split are ignored; the blade edges are read only once at
		// the start.
		if(!isStartRazlom)
		{

			isStartRazlom = true;
			GameObject nozh = ClassLandDisaster.cloneNozh;
			// The left piece ends at the blade's left edge and the right piece starts at its right
			// edge, so the blade width is cut out.
			nozhLeftX = nozh.transform.position.x - ClassLandDisaster.nozhHalfWidth;			
			nozhRightX = nozh.transform.position.x + ClassLandDisaster.nozhHalfWidth;
		}
	}
	
	// создать 2 грунта на основе старого, толькочто пересозданного - разлом
	void makeNew2Grounds()
	{
        GameObject nozh = ClassLandDisaster.cloneNozh;

        Debug.Log("ClassGroundRazlom nozh='" + nozh + "'");
		// The left piece's width plus the blade width becomes the texture offset of the right
		// piece.
		float deltaXnew = createNewPartGround_ByScale(transform.position.x - groundHalfWidth, nozhLeftX, render.material.color,deltaRectTextureX);
		createNewPartGround_ByScale(nozhRightX,transform.position.x + groundHalfWidth, render.material.color ,deltaXnew + deltaRectTextureX);
		
	}

	// создать грунт по ширине из размера масштаба
	float createNewPartGround_ByScale(float leftX,float rightX,Color color,float deltaX = 0)
	{
		float scaleY = transform.localScale.y;
		// Scale is reset so bounds give the unscaled half width used as the scale base.
		transform.localScale = new Vector3(1,1,0);
		
		float halfWidthScaleGround = spriteRender.bounds.extents.x;
		
		float widthNewPart = (rightX - leftX)/2f;
		float newPosX = leftX + widthNewPart;
		
		float scaleNewGround = widthNewPart/halfWidthScaleGround;
		// Pieces with half width 0.07 or less are not created, but the offset is still returned.
		if(widthNewPart > 0.07){
			
			GameObject newGround = GameObject.Instantiate(ground,new Vector3(newPosX,transform.position.y,0f),transform.rotation);	
			newGround.transform.localScale  = new Vector3(scaleNewGround,scaleY,0);
		
			
							
			newGround.GetComponent<ClassGround>().deltaRectTextureX = deltaX;
			newGround.GetComponent<Renderer>().material.color = color;
		
		}
		
		// Returns the piece's full width plus the blade width; e.g. half width 1 and blade half
		// width 0.1 give 2.2.
		float res =  widthNewPart * 2 + ClassLandDisaster.nozhHalfWidth * 2; // ширина ножа		
		transform.localScale = new Vector3(1,scaleY,0);
		return res;
		
	}
	
	public override void destroy(){
		
		base.destroy();	
	}
}
