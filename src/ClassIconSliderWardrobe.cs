using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;

public class ClassIconSliderWardrobe : ClassIconButSliderShop
{
		public static string WARDROBE_WAS_SELECTED = "WARDROBE_WAS_SELECTED";

		public static string NAME_WARDROBE = "NAME_WARDROBE";
		public static string IS_BUY = "IS_BUY1";

		public static string DEFAULT = "DEFAULT";
		public static string FASHION = "FASHION";
		public static string KING = "KING";
		public static string NINJAS = "NINJAS";
		public static string PIRATES = "PIRATES";
		public static string VIKINGS = "VIKINGS";
		public static string CHRISMAS = "CHRISMAS";
		public static string WINTER = "WINTER";
		
	private string nameWardrobe;
	private GameObject galka;
	private GameObject imabeBuy;
	private GameObject imagePrice;
	private GameObject imagePic;
	private bool isSales = false;
	static ArrayList ArrIconSliderWardrobe = new ArrayList();
	bool isHideBuyWas = false;

	void Start ()
	{
		if(numIcon == 1)
		{
			nameWardrobe = DEFAULT;	
		}
		if(numIcon == 2)
		{
			nameWardrobe = CHRISMAS;
		}
		if(numIcon == 3)
		{
			nameWardrobe = WINTER;
		}
		if(numIcon == 4)
		{
			nameWardrobe = VIKINGS;
		}
		if(numIcon == 5)
		{
			nameWardrobe = KING;
		}
		if(numIcon == 6)
		{
			nameWardrobe = NINJAS;
		}
		if(numIcon == 7)
		{
			nameWardrobe = PIRATES;
		}
		if(numIcon == 8)
		{
			nameWardrobe = FASHION;
		}
		galka = transform.Find("picGalIconWardrobe").gameObject;
		imabeBuy = transform.Find("imageBuy").gameObject;
		imagePrice = transform.Find("imagePrice").gameObject;
		imagePic = transform.Find("Image").gameObject;
		
		string curWardrobe = PlayerPrefs.GetString(NAME_WARDROBE, DEFAULT);
		galka.SetActive(curWardrobe == nameWardrobe);
		
		ArrIconSliderWardrobe.Add(this);
		if(PlayerPrefs.GetInt(nameWardrobe + IS_BUY) == 1 || realCost == 0 || ClassFlags.IsKids)
		{
				hideBuyButton();
		}
	}

		void hideBuyButton()
		{
				imabeBuy.SetActive(false);
				imagePrice.SetActive(false);
				isSales = true;
				if(!isHideBuyWas && realCost > 0)
				{
						isHideBuyWas = true;
						imagePic.transform.position = 
								new Vector3(imagePic.transform.position.x, imagePic.transform.position.y - 0.3F, imagePic.transform.position.z);
				}
				
				PlayerPrefs.SetInt(nameWardrobe + IS_BUY, 1);
		}

		#region implemented abstract members of ClassIconButSliderShop

		public override void OnPointerUp (PointerEventData eventData)
		{
				base.OnPointerUp (eventData);
				ClassSliderWardrobe.SliderWardrobe.clickIconWardrobe(this);

				if(ClassShopScroll.IsWasMove) return;
				
				buyWardrobe();
		}
		
		#endregion

private void buyWardrobe()
{
		if(isSales)
		{
		print("ClassIconSliderWardrobe selectThis");
				selectThis();
				return;
		}

		if(ClassCoins.Instance.getCoins() < realCost)
		{
		print("ClassIconSliderWardrobe бабла не хватает " + ClassCoins.Instance.getCoins());
				ClassSliderYesNoMain.Show("Not enough\n money.", true, true, true, 0, 30);
				NotificationCenter.getI.addCallback(ClassSliderYesNo.CLICK_OK, okYesNoNoMoney);
				NotificationCenter.getI.addCallback(ClassSliderYesNo.CLICK_CLOSE, closeYesNo);
				
				return;
		}

		ClassSliderYesNoMain.Show("Confirm you\npurchase.", true, true, true, 0, 30);
		NotificationCenter.getI.addCallback(ClassSliderYesNo.CLICK_OK, okYesNo);
		NotificationCenter.getI.addCallback(ClassSliderYesNo.CLICK_CLOSE, closeYesNo);
}

	void okYesNoNoMoney(object sender)
	{
			ClassShopScroll.ShopScroll.clickCoints(true);
	}

		
	void closeYesNo(object sender = null)
	{
		print("ClassIconSliderWardrobe closeYesNo");
		NotificationCenter.getI.removeCallback(ClassSliderYesNo.CLICK_CLOSE, closeYesNo);
		NotificationCenter.getI.removeCallback(ClassSliderYesNo.CLICK_OK, okYesNo);
		NotificationCenter.getI.removeCallback(ClassSliderYesNo.CLICK_OK, okYesNoNoMoney);
	}
		
	void okYesNo(object sender)
	{
		print("ClassIconSliderWardrobe Вычитаем бабло");
		selectThis();
			ClassCoins.Instance.dedCoins(realCost);
	}
	
		void selectThis()
		{
				CancelActiveGalka();
				PlayerPrefs.SetString(NAME_WARDROBE, nameWardrobe);
				galka.SetActive(true);
				ClassShopScroll.ShopScroll.clickOnIconSlider();
				hideBuyButton();
				if(nameWardrobe != DEFAULT)
				{
				print("ClassIconSliderWardrobe MakeAchiByName USE_WARDROBE!!!!!");
						ClassAchievements.MakeAchiByName(ClassAchievements.USE_WARDROBE);
				}
		
				PlayerPrefs.SetInt(WARDROBE_WAS_SELECTED, 1);
		}

		void CancelActiveGalka()
		{
				foreach (ClassIconSliderWardrobe icon in ArrIconSliderWardrobe) {
						icon.galka.SetActive(false);
				}
		}

		// Update is called once per frame
		void Update ()
		{

		}

		void OnDestroy ()
		{
				ArrIconSliderWardrobe.Remove(this);
		}
}
