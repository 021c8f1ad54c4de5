using UnityEngine;
using UnityEngine.UI;

namespace CompleteProject
{
    /// <summary>
    /// Holds health and damage-flash settings only; currentHealth has no initialiser, so it stays 0
    /// until something assigns it.
    /// </summary>
    public class PlayerHealth : MonoBehaviour
    {


        public int startingHealth = 100;                            // The amount of health the player starts the game with.
		public int currentHealth;                                   // The current health the player has.
		public Slider healthSlider;                                 // Reference to the UI's health bar.
		public Image damageImage;                                   // Reference to an image to flash on the screen on being hurt.
        public AudioClip deathClip;                                 // The audio clip to play when the player dies.
        public float flashSpeed = 5f;                               // The speed the damageImage will fade at.
        /// <summary>
        /// Alpha 0.1 gives a faint red tint over the screen.
        /// </summary>
        public Color flashColour = new Color(1f, 0f, 0f, 0.1f);     // The colour the damageImage is set to, to flash.

        
        private Animator anim;                                      // Reference to the Animator component.
        private AudioSource playerAudio;                            // Reference to the AudioSource component.
		
    }
}
