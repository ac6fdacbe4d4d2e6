/*
 * Producer that wanders inside its nearest clicker area and runs jobs on charges. Each job spends
 * one charge. At zero charges with no pending drop or job it becomes hungry: it stops walking and
 * takes tap focus. Starting a job at zero charges pays the first recipe's components, either from
 * stock or through Payment, which refills charges to ChargesMax. Every charge change goes through
 * UpdateFocus to refresh focus, animator flags and movement. The collider grows to 2 when output
 * is ready and shrinks back after collection.
 */
using Mimenia.SDK.FilterSystem;
using Mimenia.SDK.Items;
using Mimenia.SDK.Tools;
using Mimenia.SDK.Tools.Extensions;
using UnityEngine;

namespace Mimenia.SDK.Entities
{
    [RequireComponent(typeof(ComponentMapObject))]
    public class EntityMovingProducer : EntityProducer
    {
        protected Unit Unit;
        private int charges;
        public Item Request;

        /// <summary>
        /// Питание или КПД двигателя
        /// </summary>
        public int Charges
        {
            get { return charges; }
            set
            {
                charges = value;
                // Every assignment, including the one in Deserialize, refreshes focus, animation
                // and movement.
                UpdateFocus();
            }
        }
        private bool IsHungry
        {
            // Hungry means all charges are spent, for example Charges 0 with no unclaimed drop and
            // no running job.
            get { return Charges <= 0 && !jobs.GotDrop() && !jobs.GotJob(); }
        }
    

        private void UpdateFocus()
        {
            map.FocusOnTap = IsHungry;
            if (anim != null)
            {
            
                anim.SetBool("IsHungry", IsHungry);
                anim.SetTrigger("Idle");
                StartMove();
            }
        }

        public int ChargesMax { get; protected set; }

        protected override void Init()
        {
            // The animator flag is set before base.Init so the base sees it during setup.
            UseAnimator = false;
            base.Init();
            // A tap tries to collect only when the passed flag is true.
            map.OnSelectFirst += _b => _b && TryCollect();
            map.IsDynamic = true;
            map.FocusOnTap = false;
            map.IsDraggable = false;

            jobs.OnDropsClaimed += _data =>
            {
                // After drops are claimed the next job starts on its own while charges remain; at
                // 0 it waits for feeding.
                if (Charges > 0) StartJob();
            };
            OnReady += EntityProducer_OnReady;
            OnCollect += EntityMovingProducer_OnCollect;
            // ChargesMax comes from the "collect_count" filter value, default 20.
            ChargesMax = FilterValues.GetValue(EntityData, "collect_count", 20);
            var firstRecipe = jobs.Settings.RecipeList.First();
            // Request holds the first component of the first recipe, or null when there is no
            // recipe.
            Request = firstRecipe == null ? null : firstRecipe.Components.First();
        }

        public override void Start()
        {
            base.Start();
            if (Charges != 0) StartJob();
            map.FocusOnTap = IsHungry;
        }

        private void EntityMovingProducer_OnCollect(EntityProducer obj)
        {
            if (Unit != null)
            {
                Unit.StopWalking();
                if (anim != null)
                {
                    anim.SetTrigger("Collect");
                    anim.SwitchToState("Collect");
                }
                // The stop for the collect animation is undone by UpdateFocus after CallTimeout's
                // delay of 5.
                Unit.CallTimeout(UpdateFocus, 5);
            }

            if (map != null && map.mapObject != null)
            {
                // Size 1 after collecting and 2 while ready makes the tap target larger while
                // output waits.
                map.MapSize = Vector3.one;
                map.mapObject.ResetCollider();
            }
        }

        private void EntityProducer_OnReady(EntityProducer obj)
        {
            UpdateFocus();
            if (map != null && map.mapObject != null)
            {
                map.MapSize = new Vector3(2, 2, 2);
                map.mapObject.ResetCollider();
            }
        }
        public override void OnBuilt()
        {
            ViewObjectCreate();
            GameCamera.instance.Follow(ViewObjectTransform);
        }
        protected override void OnViewEnable()
        {

            Unit = map.mapObject.GetComponentInChildren<Unit>();
            Unit.appearance = Unit.appearanceNode.GetComponent<UnitAppearance>();
            if (anim != null)
            {
                anim.SetBool("IsHungry", IsHungry);
                anim.SetBool("IsReady", false);
                anim.SetTrigger("Idle");

            }

            // Movement waits until the player is loaded. The handler removes itself after one
            // call, and disabling the view also removes it.
            if (Player.Loaded) StartMove();
            else {
                Player.OnAfterLoaded += Player_OnAfterLoaded;
            }
            base.OnViewEnable();
        }

        protected override void OnViewDisable()
        {
            Player.OnAfterLoaded -= Player_OnAfterLoaded;
            base.OnViewDisable();
        }

        private void Player_OnAfterLoaded(Player _player, bool _firstLoad)
        {
            // Load events of other Player objects are ignored.
            if (_player != Player)
                return;

            StartMove();
            Player.OnAfterLoaded -= Player_OnAfterLoaded;
        }

        private void StartMove()
        {
            if (Unit == null)
                return;

            var bound = BuyableClickersManager.Instance.GetNearestArea(this);
            // A producer outside its area is moved to a random point inside it before moving.
            if (!bound.Contains(ViewObjectPosition))
            {
                ViewObjectPosition = bound.GetRandomPoint();
            }

            // Hungry producers stop walking or show the stopped appearance; otherwise they wander
            // unless already moving.
            if (IsHungry)
            {
                if (Unit.IsMoving)
                    Unit.StopWalking();
                else
                {
                    Unit.appearance.OnStop();
                }
            }
            else
            {
                if (Unit.IsMoving)
                    return;
                Unit.MoveAroundGlobal(bound.center, bound.size.xz());
            }
        }

        private void DoStartJob(ItemCraftData _recipe)
        {
            // Feeding refills charges without spending one: with ChargesMax 20 it runs one job,
            // then 20 more before the next feed. This first job ends 3 after the current clock
            // time.
            Charges = ChargesMax;
            jobs.AddJob(_recipe);
            jobs.GetCurrentJob().endingTime = Clocks.time + 3;
            if (Unit != null)
            {
                Unit.StopWalking();

                if (anim != null)
                {
                    anim.ResetTrigger("Idle");
                    anim.ResetTrigger("Move");
                    anim.SwitchToState("Feed");
                }
                Unit.CallTimeout(UpdateFocus, 3);
            }
        }

        public override void StartJob(ItemCraftData _recipe)
        {
            // Only one job at a time; a call while a job runs does nothing.
            if (jobs.GotJob()) return;
            if (_recipe == null)
            {
                Debug.LogError("Recipe not found for " + EntityData.name);
                return;
            }
            if (Charges == 0)
            {
                // If the components can't be removed from stock, Payment.Pay is offered and
                // DoStartJob runs from its callback.
                if (!Player.Items.RemoveItems(_recipe.Components))
                    Payment.Pay(_recipe.Components, () => DoStartJob(_recipe), null, null, "Clicker");
                else
                {
                    DoStartJob(_recipe);
                }
            }
            else
            {
                jobs.AddJob(_recipe);
                Charges--;
            }
        }

        public override void StartJob(ItemData _item)
        {
            var firstRecipe = jobs.Settings.RecipeList.First();
            // Items that aren't components of the first recipe are ignored.
            if (firstRecipe == null || firstRecipe.Components.Find(_t => _t.Data == _item) == null)
                return;
            StartJob();
        }

        public override JsonObject Serialize()
        {
            var json = base.Serialize();
            json["c"] = Charges;
            return json;
        }

        public override void Deserialize(JsonObject _data)
        {
            base.Deserialize(_data);

            // A save without "c" starts one charge below the maximum, 19 with the default 20.
            Charges = _data.Get("c", ChargesMax-1);
        }
    }
}
