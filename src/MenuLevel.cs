using System;
using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// One level tile of the PC carousel. Its place, scale and alpha follow from its distance to the
/// focused tile, stepped by the controller's config; the focused tile shows its hover look while
/// the menu is selected.
/// </summary>
public class MenuLevel : MonoBehaviour
{
	public string levelName;
	public GameObject hoverLook;

	private LevelListControllerPC _controller;
	private UISprite _sprite;

	public void Initialize(int number, LevelListControllerPC controller)
	{
		levelName = PersistentManager<LevelManager>.Instance.levels[number - 1].level;
		_controller = controller;
		_sprite = GetComponent<UISprite>();
	}

	public void Init(bool isCurrent, int index, int currentIndex)
	{
		int step = Step(index, currentIndex);
		transform.localPosition = new Vector3((index - currentIndex) * _controller.config.levelOffset.x, 0f);
		transform.localScale = _controller.config.scaleLevels[step];
		_sprite.alpha = _controller.config.alphaLevels[step];
		SetHover(isCurrent && _controller.Selected);
	}

	public void Slide(bool isCurrent, int index, int currentIndex)
	{
		int step = Step(index, currentIndex);
		Sequence s = new Sequence();
		s.Insert(0, HOTween.To(transform, _controller.config.tweenersTime, new TweenParms()
			.Prop("localPosition", new Vector3((index - currentIndex) * _controller.config.levelOffset.x, 0f))
			.Prop("localScale", _controller.config.scaleLevels[step])
			.Ease(EaseType.EaseInCubic)));
		s.Insert(0, HOTween.To(_sprite, _controller.config.tweenersTime, new TweenParms()
			.Prop("alpha", _controller.config.alphaLevels[step])
			.Ease(EaseType.EaseInCubic)));
		s.Play();
		SetHover(isCurrent && _controller.Selected);
	}

	public void SetHover(bool show)
	{
		hoverLook.SetActive(show);
	}

	private int Step(int index, int currentIndex)
	{
		return Math.Min(Math.Abs(index - currentIndex), 3);
	}
}
