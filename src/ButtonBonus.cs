/*
 * A bonus button holding a coin amount and a multiplier; each SetCoins raises the multiplier by
 * 0.5 and replaces the amount. Clicking shows a rewarded video through game.gmaManager when ads
 * are on, otherwise pays out at once, and WinCoins credits DataManager and resets. While coins are
 * pending the button colour alternates every 0.3 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SytaVex {
    public class ButtonBonus : MonoBehaviour {
        public Game game;
        public Button button;
        public Text textNb;
        public Text textBonus;
        Color _color;
        int  _coins = 0;
        float _multiple = 2.5f;

        private void Start() {
            UpdateIHM();
            button.onClick.AddListener(OnClick);
            InvokeRepeating("UpdateScale", 1f, 0.3f);
            // The first UpdateScale runs after one second, so _color is set before it is read.
            _color = button.colors.normalColor;
        }

        public void Reset() {
            _coins = 0;
            _multiple = 2.5f;
            UpdateIHM();
        }

        void UpdateIHM() {
            button.interactable = (_coins > 0);
            textNb.text = GetCoins().ToString("C0");
            // The label shows the multiplier plus one, truncated: the starting 2.5 reads "BONUS
            // 3X".
            textBonus.text = "BONUS " + ((int)(_multiple + 1)).ToString("N0") + "X";
        }

        void UpdateScale() {
            ColorBlock cb = button.colors;
            if (_coins > 0) {
                if (cb.normalColor == _color) {
                    cb.normalColor = new Color(0.11764706f, 0.6431373f, 0.85882354f);
                    cb.highlightedColor = cb.normalColor;
                }
                else {
                    cb.normalColor = _color;
                    cb.highlightedColor = _color;
                }
            }
            else {
                cb.normalColor = _color;
                cb.highlightedColor = _color;
            }
            button.colors = cb;
        }

        public void SetCoins(int coins) {
            _multiple += 0.5f;
            _coins = coins;
            UpdateIHM();
        }

        public int GetCoins() {
            // The multiplier is truncated before multiplying: after one SetCoins(10) it is 3.0,
            // giving 30; after a second it is 3.5, still counted as 3.
            return _coins * (int)_multiple;
        }

        public void WinCoins() {
            DataManager.AddCoins(GetCoins());
            Reset();
            UpdateIHM();
        }

        void OnClick() {
            if (DataManager.GetAdsShow()) {
                game.gmaManager.ShowRewardBasedVideo();
            }
            else {
                WinCoins();
            }           
        }
    }
}
