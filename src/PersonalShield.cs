/*
 * Shows a shield orb that trails a followed node each frame, with a halo and a flash sprite
 * layered around it, and slowly regains health after hits. Update must be called every frame with
 * the node to follow. When that node sits in a different container, Update re-parents the orb,
 * halo and flash into it and sets their draw order. GotHit triggers the flash and restarts the
 * regeneration delay, and Clear detaches all three sprites.
 */
using System;
using UnityEngine;

public class PersonalShield: CRobject
{
        /// <summary>
        /// health runs on a 0 to 10 scale; the halo brightness and the regeneration check both read
        /// it.
        /// </summary>
        public float health = 10;
        public float cooldown = 30f;
        private Vector2 prevPos;
        private Vector2 prevThispos;
        private CRobject halo;
        private FSprite flash;

        public PersonalShield()
            : base()
        {
            this.setSprite("shld_orb");
            halo = new CRobject();
            halo.setSprite("shld_halo");
            flash = new FSprite("shld_shld");
            flash.alpha = 0;
        }

        public void Update(FContainer tofollow)
        {
            // The orb moves to the position the followed node had on the previous call, so it lags
            // one frame behind. The halo and flash use the orb's own position from before that
            // move, which adds a second frame of lag.
            prevThispos = GetPosition();
            SetPosition(prevPos);
            prevPos = tofollow.GetPosition();
            if (flash.alpha > 0)
            {
                // The fade is scaled by modspeed and deltaTime, so it lasts the same time at any
                // frame rate.
                flash.alpha -= .025f * SettingsManager.modspeed * Time.deltaTime;
            }
            // When the followed node has no container, the method returns here, so halo, flash
            // positioning and regeneration are all skipped for that frame.
            if (tofollow.container == null)
            {
                return;
            }
            // Re-parenting happens only when the containers differ. The orb and halo are pushed to
            // the back and the flash is brought to the front.
            if (tofollow.container != this.container)
            {
                tofollow.container.AddChild(this);
                this.sortZ = .1f;
                this.MoveToBack();
                tofollow.container.AddChild(halo);
                halo.sortZ = this.sortZ + .1f;
                halo.MoveToBack();
                tofollow.container.AddChild(flash);
                flash.sortZ = tofollow.sortZ + .1f;
                flash.MoveToFront();
            }
            if (health > 0)
            {

                // Random.Range with int bounds excludes the upper bound, so f == 1 gives a 1 in
                // 100 chance each frame of a random flicker.
                int f = UnityEngine.Random.Range(0, 100);
                if (f == 1)
                {
                    flash.alpha += UnityEngine.Random.Range(.001f, .5f);
                }
            }
            // Halo alpha follows health. At health 10 it is .01 plus a random value between .25
            // and 1.0, and at health 0 it is .01.
            halo.alpha = .01f + UnityEngine.Random.Range(((health / 4) * .1f), health * .1f);
            halo.SetPosition(prevThispos);
            flash.SetPosition(halo.position());
            // Regeneration counts down by .1 per call, not per second. After a hit resets the
            // cooldown to 30, it takes about 300 calls to gain .5 health, and about 100 calls for
            // each step after that. A step can carry health past 10 when health is not a multiple
            // of .5.
            if (health < 10)
            {
                cooldown -= .1f;
                if (cooldown <= 0)
                {
                    health += .5f;
                    cooldown = 10f;

                }
            }
        }

        /// <summary>
        /// Leaves the orb, halo and flash without a container, so a later Update call would add
        /// them again.
        /// </summary>
        public void Clear()
        {
            flash.RemoveFromContainer();
            halo.RemoveAllChildren();
            halo.RemoveFromContainer();
            RemoveAllChildren();
            RemoveFromContainer();
        }

        /// <summary>
        /// GotHit does not lower health itself. When health is above 0, it only restarts the
        /// 30-unit regeneration delay and shows the flash at full alpha.
        /// </summary>
        public void GotHit()
        {
            if (health > 0)
            {
                cooldown = 30;
                flash.alpha = 1;
            }
        }
}
