/*
 * One shop tile showing a weapon's sprite, price and currency icon. Init caches those children by
 * name and must run before the other methods, which use the cached references. InitHover applies
 * the hovered or normal look at once, while Slide tweens the tile sideways and to the matching
 * scale. Both refresh the price display through CheckPrices, which reads ownership, dependency
 * weapons and money from the persistent game state.
 */
using UnityEngine;
using Holoville.HOTween;

public class ShopItem : MonoBehaviour
{
	public UISprite WeaponSprite {
		get { return _sprite; }
		set { _sprite = value; }
	}

	public WeaponConfig.Definition Def {
		get { return _def; }
		set { _def = value; }
	}

	public int hoverDepth;
	public BuyButtonPC buyButton;
	public Vector3 bigScale = new Vector3 (1.5f, 1.5f, 1f);
	public Vector3 smallScale = new Vector3 (0.8f, 0.8f, 0.8f);
	public float tweenersTime = 0.15f;

	private UISprite _sprite;
	private UISprite _hoverSprite;
	private UILabel _price;
	private UISprite _currency;
	private bool _initialized;
	private bool _wasHovered;
	private UISprite _locked;
	private WeaponConfig.Definition _def;
	private Transform _transform;

	public void Init ()
	{
		if (!_initialized) {
			_transform = transform;
			// Children are found by these exact names; if one is missing, Find returns null and
			// this line throws.
			_sprite = _transform.Find ("WeaponTexture").gameObject.GetComponent<UISprite> ();
			_price = _transform.Find ("Price").gameObject.GetComponent<UILabel> ();
			_currency = _transform.Find ("Currency").gameObject.GetComponent<UISprite> ();

			_initialized = true;
		}
	}

	public void CheckBuy(){
		buyButton.ChangeState();
	}
	
	public void InitBuy(){
		buyButton.Init();
	}
	
	public void InitHover (bool isHover)
	{
		CheckPrices ();

		if (isHover) {
			_transform.localScale = bigScale;
			// The sprite takes hoverDepth while hovered and goes back to depth 1 otherwise.
			_sprite.depth = hoverDepth;
		} else {
			_transform.localScale = smallScale;
			_sprite.depth = 1;
		}
		buyButton.gameObject.SetActive(isHover);
	}

	public void Slide (Vector3 offset, bool isHover)
	{
		CheckPrices();
		
		// Only the x part of the offset is used; y and z stay where they are.
		Vector3 pos = new Vector3 (transform.localPosition.x + offset.x,
			transform.localPosition.y, transform.localPosition.z);
		
		Sequence	s = new Sequence ();
		// All tweens are inserted at time 0, so the position and scale changes play together over
		// tweenersTime seconds.
		s.Insert (0, HOTween.To (transform, tweenersTime, new TweenParms ()
				.Prop ("localPosition", pos)
				.Ease (EaseType.EaseInCubic)));
		
		buyButton.gameObject.SetActive(isHover);
		
		if (isHover) {
			_wasHovered = true;
			s.Insert (0, HOTween.To (transform, tweenersTime, new TweenParms ()
				.Prop ("localScale", bigScale)
				.Ease (EaseType.EaseInCubic)));
			
			_sprite.depth = hoverDepth;
			CheckBuy();
		} else {
			_wasHovered = false;

			s.Insert (0, HOTween.To (transform, tweenersTime, new TweenParms ()
				.Prop ("localScale", smallScale)
				.Ease (EaseType.EaseInCubic)));

			_sprite.depth = 1;
		}

		s.Play ();
	}

	public void CheckPrices(){
		bool isWeaponAvailable = 
			PersistentGameStateManager.Instance.IsWeaponBought(_def.WeapoinId);
		
		// Checks run in order. An owned weapon hides the price. An unbought first or second
		// dependency hides the price and dims the sprite. Otherwise the price shows.
		if(isWeaponAvailable){
			_currency.cachedGameObject.SetActive(false);
			_price.cachedGameObject.SetActive(false);
		}
		else if(
			!string.IsNullOrEmpty(_def.dependencyWeaponName1) &&
			!PersistentGameStateManager.Instance.IsWeaponBought(_def.dependencyWeaponName1)){
				_currency.cachedGameObject.SetActive(false);
				_price.cachedGameObject.SetActive(false);
				_sprite.alpha = 0.5f;
		}
		else if(
			!string.IsNullOrEmpty(_def.dependencyWeaponName2) &&
			!PersistentGameStateManager.Instance.IsWeaponBought(_def.dependencyWeaponName2)){
				_price.cachedGameObject.SetActive(false);
				_currency.cachedGameObject.SetActive(false);
				_sprite.alpha = 0.5f;
		}
		else{
			int price = _def.price;
			int playerMoney = PersistentGameStateManager.Instance.PlayerMoney;
			// Example: 100 money and a price of 150 give -50, so the sprite is dimmed to half
			// alpha but the price still shows.
			if(playerMoney - price < 0){
				_sprite.alpha = 0.5f;
			}
			else{
				_sprite.alpha = 1f;
			}
			
			_price.cachedGameObject.SetActive(true);
			_currency.cachedGameObject.SetActive(true);
			_price.text = price.ToString();
		}
	}
}
