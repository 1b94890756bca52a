/*
 * Checks the UI components frame by frame. Private fields are set with Host.Set before the root
 * activates, and Host.Frame(dt) advances time by dt. The tests cover a hold button, a counter that
 * moves toward a target after a delay, a gauge with values in 0 to 1 across numbered levels, menus
 * closed with Escape, a mover that returns itself to a pool, and a touch area that draws nothing.
 */
using System.Collections.Generic;
using TORVEVIK.UnityToolkit.Pooling;
using TORVEVIK.UnityToolkit.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace TORVEVIK.UnityToolkit.Tests
{
    public class UITests : SceneTest
    {
        [Fact]
        public void HoldButtonFiresOncePerLongPress()
        {
            var button = Add("button").AddComponent<UIHoldButton>();
            button.holdDuration = 1;
            root.SetActive(true);
            int holds = 0;
            button.onHold.AddListener(() => holds++);

            // The first press lasts 0.5 s and is released before reaching holdDuration 1, so the
            // later 1 s frame fires nothing.
            button.OnPointerDown(new PointerEventData());
            Host.Frame(0.5f);
            button.OnPointerUp(new PointerEventData());
            Host.Frame(1);
            Assert.Equal(0, holds);

            button.OnPointerDown(new PointerEventData());
            Host.Frame(0.5f);
            // This press has lasted 0.5 + 0.75 = 1.25 s, past holdDuration, so it fires. The next
            // frame does not fire again while the same press continues.
            Host.Frame(0.75f);
            Host.Frame(1);
            Assert.Equal(1, holds);
        }

        [Fact]
        public void CounterEasesToItsTargetAfterTheDelay()
        {
            Host.SystemLanguage = SystemLanguage.French;
            AddLocalization();
            var obj = Add("counter");
            var counter = obj.AddComponent<UIIncrementableCounter>();
            var animator = obj.AddComponent<Animator>();
            var text = obj.AddComponent<TextWrapper>();
            Host.Set(counter, "animator", animator);
            Host.Set(counter, "text", text);
            Host.Set(counter, "delay", 1f);
            Host.Set(counter, "incDuration", 2f);
            Host.Set(counter, "strFormat", "{0} coins");
            root.SetActive(true);

            // Init sets the text at once through strFormat.
            counter.Init(10);
            Assert.Equal("10 coins", text.text);
            // Going up sets the animator's "Increment" bool.
            counter.SetTargetValue(110);
            Assert.True(animator.GetBool("Increment"));
            // 0.5 s is still inside the 1 s delay, so the value stays 10.
            Host.Frame(0.5f);
            Assert.Equal("10 coins", text.text);
            // At 1.5 s the move has run 0.5 of its 2 s: 10 + 100 × 0.25 = 35.
            Host.Frame(1);
            Assert.Equal("35 coins", text.text);
            // At 3.5 s the move is past its end, so the value sits on the target 110.
            Host.Frame(2);
            Assert.Equal("110 coins", text.text);

            // Going down sets "Decrement" and clears "Increment".
            counter.SetTargetValue(50);
            Assert.True(animator.GetBool("Decrement"));
            Assert.False(animator.GetBool("Increment"));
            // With localized on, strFormat is read as a key. "coins" in French is "{0} pièces".
            Host.Set(counter, "localized", true);
            Host.Set(counter, "strFormat", "coins");
            counter.Init(3);
            Assert.Equal("3 pièces", text.text);
        }

        /// <summary>
        /// Builds a gauge that shows its value on the bar's x anchor and on the image fill. It
        /// moves smoothly in both level directions, with levelincSpeed 2.
        /// </summary>
        UIIncrementableGauge AddGauge(RectTransform bar, Image fill)
        {
            var gauge = Add("gauge").AddComponent<UIIncrementableGauge>();
            Host.Set(gauge, "gaugeRect", bar);
            Host.Set(gauge, "gaugeImage", fill);
            Host.Set(gauge, "x", true);
            Host.Set(gauge, "levelincSpeed", 2f);
            Host.Set(gauge, "smoothLevelUp", true);
            Host.Set(gauge, "smoothLevelDown", true);
            return gauge;
        }

        [Fact]
        public void GaugeMovesWithinALevelAndShowsOnItsAxes()
        {
            var bar = Add("bar").AddComponent<RectTransform>();
            // anchorMax x starts at 0 and should follow the gauge value.
            bar.anchorMax = new Vector2(0, 1);
            var fill = Add("fill").AddComponent<Image>();
            var gauge = AddGauge(bar, fill);
            Host.Set(gauge, "decSpeed", 0.5f);
            Host.Set(gauge, "imageMaxFillRatio", 0.5f);
            root.SetActive(true);

            gauge.SetTargetValue(0.5f, 0);
            Host.Frame(0.25f);
            Assert.Equal(new Vector2(0.25f, 1), bar.anchorMax);
            // The fill is the value scaled by imageMaxFillRatio: 0.25 × 0.5 = 0.125.
            Assert.Equal(0.125f, fill.fillAmount);
            Host.Frame(0.5f);
            Assert.Equal(0.5f, gauge.CurrentValue);
            gauge.SetTargetValue(0.25f, 0);
            // Falling from 0.5 for 0.25 s drops 0.125, matching the decSpeed of 0.5 set above, so
            // the value is 0.375.
            Host.Frame(0.25f);
            Assert.Equal(0.375f, gauge.CurrentValue);

            // A value of 1.5 shows as a full bar: anchor x 1 and fill 1 × 0.5 = 0.5.
            gauge.QuickResetToLevel(0, 1.5f);
            Assert.Equal(new Vector2(1, 1), bar.anchorMax);
            Assert.Equal(0.5f, fill.fillAmount);
        }

        [Fact]
        public void GaugeWrapsAcrossLevels()
        {
            var gauge = AddGauge(null, null);
            root.SetActive(true);
            var values = new List<float>();

            gauge.SetTargetValue(0.5f, 1);
            for (int i = 0; i < 4; i++)
            {
                Host.Frame(0.25f);
                values.Add(gauge.CurrentValue);
            }
            gauge.SetTargetValue(0.75f, 0);
            for (int i = 0; i < 3; i++)
            {
                Host.Frame(0.125f);
                values.Add(gauge.CurrentValue);
            }
            // Going up a level, the value climbs to the top, wraps to 0, then rises to 0.5. Going
            // back down, it falls through 0, reappears at 1 and heads for 0.75.
            Assert.Equal(new[] { 0.5f, 0, 0.25f, 0.5f, 0.25f, 1, 0.875f }, values);

            Host.Set(gauge, "smoothLevelUp", false);
            // With smoothLevelUp off, a level change lands on the target within one frame.
            gauge.SetTargetValue(0.25f, 1);
            Host.Frame(0.125f);
            Assert.Equal(0.25f, gauge.CurrentValue);
            // The reset value 0.5 is still in place after a frame.
            gauge.QuickResetToLevel(5, 0.5f);
            Host.Frame(0.125f);
            Assert.Equal(0.5f, gauge.CurrentValue);
        }

        /// <summary>
        /// Exposes the protected OnInteraction so the test can raise an interaction with id "buy".
        /// </summary>
        class ShopMenu : UIMenuBase
        {
            public void Buy() => OnInteraction("buy");
        }

        [Fact]
        public void MenusShowTheDefaultAndCloseTheTopmostOnBack()
        {
            var controller = root.AddComponent<UIMenusController>();
            var main = Add("main").AddComponent<UIMenuBase>();
            var shop = Add("shop").AddComponent<ShopMenu>();
            var options = Add("options").AddComponent<UIMenuBase>();
            var animator = shop.gameObject.AddComponent<Animator>();
            // Gives the animator the Show and Hide parameters, which the assertions read back.
            animator.parameters = new[] { new AnimatorControllerParameter { name = "Show" }, new AnimatorControllerParameter { name = "Hide" } };
            Host.Set(shop, "animator", animator);
            Host.Set(shop, "hideOnBack", true);
            Host.Set(options, "hideOnBack", true);
            controller.defaultMenu = main;
            var events = new List<string>();
            foreach (var menu in new[] { main, shop, options })
            {
                menu.onShow.AddListener(name => events.Add("+" + name));
                menu.onHide.AddListener(name => events.Add("-" + name));
                menu.onInteraction.AddListener((name, id) => events.Add(name + ":" + id));
            }
            // On activation the default menu is shown. The other menus are hidden: shop through
            // its animator's Hide, options by deactivation.
            root.SetActive(true);

            Assert.True(main.gameObject.activeSelf);
            Assert.True(animator.GetBool("Hide"));
            Assert.False(options.gameObject.activeSelf);

            options.Show();
            shop.Show();
            Assert.True(animator.GetBool("Show"));
            Assert.False(animator.GetBool("Hide"));
            shop.Buy();
            // Escape closes only the topmost menu. Shop is hidden first and options stays active,
            // then options closes, and the third press leaves main showing.
            Host.Frame(0.1f, KeyCode.Escape);
            Assert.True(animator.GetBool("Hide"));
            Assert.True(options.gameObject.activeSelf);
            Host.Frame(0.1f, KeyCode.Escape);
            Assert.False(options.gameObject.activeSelf);
            Host.Frame(0.1f, KeyCode.Escape);
            Assert.True(main.gameObject.activeSelf);

            // DisableNow deactivates main without raising onHide.
            main.DisableNow();
            Assert.False(main.gameObject.activeSelf);
            // Activation logs +main, -shop and -options. The third Escape and DisableNow add no
            // event.
            Assert.Equal(new[] { "+main", "-shop", "-options", "+options", "+shop", "shop:buy", "-shop", "-options" }, events);
        }

        /// <summary>
        /// Counts OnRelease calls, which come through PooledObjectListener on the mover's object.
        /// </summary>
        class ReleaseCounter : MonoBehaviour, PooledObjectListener
        {
            public int released;

            public void OnRelease() => released++;

            public void OnReset()
            {
            }
        }

        [Fact]
        public void MoverReachesItsTargetThenGoesBackToItsPool()
        {
            var target = Add("target").AddComponent<RectTransform>();
            target.localPosition = new Vector3(100, 50, 0);
            var obj = Add("mover");
            obj.AddComponent<RectTransform>();
            var mover = obj.AddComponent<UIMoveToTarget>();
            var listener = obj.AddComponent<ReleaseCounter>();
            Host.Set(mover, "target", target);
            Host.Set(mover, "initialDelay", 0.5f);
            Host.Set(mover, "animDuration", 1f);
            Host.Set(mover, "xCurve", new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1)));
            Host.Set(mover, "yCurve", new AnimationCurve(new Keyframe(0, 0)));
            Host.Set(mover, "destroyOnEnd", true);
            root.SetActive(true);
            var rect = obj.GetComponent<RectTransform>();

            var positions = new List<Vector2>();
            for (int i = 0; i < 6; i++)
            {
                Host.Frame(0.25f);
                positions.Add(rect.anchoredPosition);
            }
            // The first two frames reach 0.5 s, which is only the initial delay. Then x =
            // xCurve(elapsed / 1 s) × 100 rises by 25 per frame. yCurve stays 0, so y stays 0
            // though the target's y is 50.
            Assert.Equal(new[] { new Vector2(0, 0), new Vector2(0, 0), new Vector2(25, 0), new Vector2(50, 0), new Vector2(75, 0), new Vector2(100, 0) }, positions);
            Assert.True(obj.activeSelf);

            // The frame after the move ends deactivates the object, because destroyOnEnd is set,
            // and calls OnRelease once.
            Host.Frame(0.25f);
            Assert.False(obj.activeSelf);
            Assert.Equal(1, listener.released);
        }

        [Fact]
        public void TouchableCatchesEveryRaycastAndDrawsNothing()
        {
            var touchable = Add("touch area").AddComponent<UITouchable>();
            var image = Add("image").AddComponent<Image>();
            root.SetActive(true);

            // A far-off point with no camera still hits.
            Assert.True(touchable.Raycast(new Vector2(-300, 2000), null));
            Assert.Equal(0, Host.BuildMesh(touchable));
            // BuildMesh returns 0 for the touch area against 4 for a plain Image.
            Assert.Equal(4, Host.BuildMesh(image));
        }
    }
}
