/*
 * Drives a level-select carousel. On enable it looks up the newest unlocked level and creates ten
 * level tiles once under a root transform. It then tells each tile whether it is the shown level
 * and which index has focus. Next and previous calls follow the shown level's nextLevel and
 * prevLevel links and make every tile slide toward the new focus index. After that it refreshes
 * the title, navigation buttons, stars, score and difficulty badge from the persisted game state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LevelListControllerPC : MonoBehaviour
{
	public UISprite star1Active;
	public UISprite star1Inactive;
	public UISprite star2Active;
	public UISprite star2Inactive;
	public UISprite star3Active;
	public UISprite star3Inactive;
	public UISprite difficultyIcon;

	public UILabel levelScore;
	public UILabel levelTitle;

	public GameObject buttonNext;
	public GameObject buttonPrev;

	public Transform levelsRoot;
	public GameObject levelPrefab;
	
	private	const string LOCKED_TEXT = "LOCKED";
	/// <summary>
	/// FillMenu indexes this array directly: 0 is easy, 1 is normal and 2 is hard, so the order
	/// must be kept.
	/// </summary>
	protected readonly string[] _diffcultySprites = { "BadgeEasy", "BadgeNormal", "BadgeHard" };
	
	/// <summary>
	/// This is the tile whose levelName equals the shown level, and it receives hover calls.
	/// </summary>
	private MenuLevel _currentLevel;
	private bool       _tilesInitialized;

	private LevelManager.LevelConfig _currentShowedLevel;
	private List<MenuLevel> _levels;
	public bool Selected
	{
		get { return _selected; }
	}

	public LevelManager.LevelConfig CurrentShowedLevel
	{
		get { return _currentShowedLevel; }
	}

	void OnEnable()
	{
		// Sets NGUI's selected object to the tile root and marks the controller as selected.
		UICamera.selectedObject = levelsRoot.gameObject;
		_selected = true;
		InitMenuState();
	}

	public void InitMenuState()
	{
		// Focus resets to the newest unlocked level on every enable, so earlier browsing is not
		// kept.
		_currentShowedLevel = PersistentManager<LevelManager>.Instance.GetLevel(PersistentManager<PersistentGameStateManager>.Instance.NewestUnlockedLevelName);
		InitMenu();
		FillMenu();
	}

	private void InitMenu()
	{
		InitTiles();

		// If no tile matches, the focus index stays 0 and _currentLevel keeps its old value. With
		// duplicate names, the last match wins.
		int currLevel = 0;
		for (int i = 0; i < _levels.Count; i++)
		{
			if (_levels[i].levelName == _currentShowedLevel.level)
			{
				currLevel = i;
			}
		}
		for (int i = 0; i < _levels.Count; i++)
		{
			// Each tile gets its own index and the focus index. For example, tile 4 with focus 2
			// receives (false, 4, 2).
			_levels[i].Init(_levels[i].levelName == _currentShowedLevel.level, i, currLevel);
			if (_levels[i].levelName == _currentShowedLevel.level)
			{
				_currentLevel = _levels[i];
			}
		}
	}

	void SetCurrentMenuLevel()
	{
		for (int i = 0; i < _levels.Count; i++)
		{
			if (_levels[i].levelName == _currentShowedLevel.level)
			{
				_currentLevel = _levels[i];
			}
		}
	}

	private void FillMenu()
	{
		levelTitle.text = PersistentManager<LocalizationManager>.Instance.GetLocalizedText(_currentShowedLevel.nameTag);

		if (!string.IsNullOrEmpty(_currentShowedLevel.nextLevel))
		{
			buttonNext.SetActive(true);
		}
		else
		{
			buttonNext.SetActive(false);
		}

		if (!string.IsNullOrEmpty(_currentShowedLevel.prevLevel))
		{
			buttonPrev.SetActive(true);
		}
		else
		{
			buttonPrev.SetActive(false);
		}
		
		// All six sprites are hidden first, so exactly one sprite of each active/inactive pair
		// ends up visible.
		star1Active.enabled   = false;
		star1Inactive.enabled = false;
		star2Active.enabled   = false;
		star2Inactive.enabled = false;
		star3Active.enabled   = false;
		star3Inactive.enabled = false;
		
		int levelScores = PersistentManager<PersistentGameStateManager>.Instance.GetLevelScore(_currentShowedLevel.level);

		// The first star reflects completion, not the star count.
		if (PersistentManager<PersistentGameStateManager>.Instance.IsLevelCompleted(_currentShowedLevel.level))
		{
			star1Active.enabled = true;
		}
		else
		{
			star1Inactive.enabled = true;
		}

		int starsNum = PersistentManager<PersistentGameStateManager>.Instance.GetStarsNumber(_currentShowedLevel.level);

		// With starsNum 2, star 2 shows as active and star 3 as inactive.
		if (starsNum >= 2)
		{
			star2Active.enabled = true;
		}
		else
		{
			star2Inactive.enabled = true;
		}
		
		if (starsNum >= 3)
		{
			star3Active.enabled = true;
		}
		else
		{
			star3Inactive.enabled = true;
		}
		
		levelScore.text = levelScores.ToString();
		difficultyIcon.enabled = true;
		// Checks run from hardest to easiest, so the highest completed difficulty wins. If none
		// applies, the badge is hidden.
		if (PersistentManager<PersistentGameStateManager>.Instance.IsCompletedOnHard(_currentShowedLevel.level))
		{
			difficultyIcon.spriteName = _diffcultySprites[2];
		}
		else if (PersistentManager<PersistentGameStateManager>.Instance.IsCompletedOnNormal(_currentShowedLevel.level))
		{
			difficultyIcon.spriteName = _diffcultySprites[1];
		}
		else if (PersistentManager<PersistentGameStateManager>.Instance.IsCompletedOnEasy(_currentShowedLevel.level))
		{
			difficultyIcon.spriteName = _diffcultySprites[0];
		}
		else
		{
			difficultyIcon.enabled = false;
		}
	}

	private void InitTiles()
	{
		// Repeated enables call this again, and the guard keeps the tiles from being created
		// twice.
		if (!_tilesInitialized)
		{
			_levels = new List<MenuLevel>();
			// Tiles are numbered 1 to 10. Instances without a MenuLevel component are left out of
			// _levels.
			for (int i = 1; i <= 10; i++)
			{
				GameObject tileObj = (GameObject)GameObject.Instantiate(levelPrefab, Vector3.zero, Quaternion.identity);
				MenuLevel level = tileObj.GetComponent<MenuLevel>();
				if (level != null)
				{
					level.Initialize(i, this);
					_levels.Add(level);
					level.transform.parent = levelsRoot;
				}
			}
			_tilesInitialized = true;
		}
	}

	public void slidePageNext()
	{
		// At the last level nextLevel is empty, and the call does nothing.
		if (!string.IsNullOrEmpty(_currentShowedLevel.nextLevel))
		{
			_currentShowedLevel = PersistentManager<LevelManager>.Instance.GetLevel(_currentShowedLevel.nextLevel);
			Slide();
		}

	}

	public void slidePagePrev()
	{
		if (!string.IsNullOrEmpty(_currentShowedLevel.prevLevel))
		{
			_currentShowedLevel = PersistentManager<LevelManager>.Instance.GetLevel(_currentShowedLevel.prevLevel);
			Slide();
		}
	}

	private void Slide()
	{
		int currLevel = 0;
		for (int i = 0; i < _levels.Count; i++)
		{
			if (_levels[i].levelName == _currentShowedLevel.level)
			{
				currLevel = i;
			}
		}

		for (int i = 0; i < _levels.Count; i++)
		{
			if (_levels[i].levelName == _currentShowedLevel.level)
			{
				_levels[i].Slide(true, i, currLevel);
			}
			else
			{
				_levels[i].Slide(false, i, currLevel);
			}
		}
		// Once all tiles have slid, the hovered tile and the labels are updated to the new level.
		SetCurrentMenuLevel();
		FillMenu();
	}

	private bool _selected;

	public void SetHover(bool show)
	{
		_selected = show;
		// If the tile reference is not set yet, it is found by name before the hover state is
		// applied.
		if (_currentShowedLevel != null && _currentLevel != null)
		{
			_currentLevel.SetHover(show);
		}
		else if (_currentShowedLevel != null)
		{
			SetCurrentMenuLevel();
			_currentLevel.SetHover(show);
		}
	}

	[Serializable]
	public class MenuLevelConfig
	{
		/// <summary>
		/// Both arrays hold four entries. Index 0 is the largest and fully opaque; index 3 is the
		/// smallest and fully transparent.
		/// </summary>
		public Vector3[] scaleLevels =
		{
			new Vector3(1.5f, 1.5f, 1f),
			new Vector3(0.85f, 0.85f, 1f),
			new Vector3(0.6f, 0.6f, 1f),
			new Vector3(0.4f, 0.4f, 1f)
		};

		public float[] alphaLevels =
		{
			1.0f,
			0.4f,
			0.15f,
			0.0f
		};

		public Vector2 offset = new Vector2(150f, 80f);
		public Vector2 bonusOffset = new Vector2(20f, 0f);
		public float alphaOffset = 200f;
		public float scaleOffset = 200f;
		public float tweenersTime = 0.15f;
		/// <summary>
		/// The Vector3 literal is converted to a Vector2, which drops its z component.
		/// </summary>
		public Vector2 levelOffset = new Vector3(300f, 0f);
	}

	public MenuLevelConfig config;
}
