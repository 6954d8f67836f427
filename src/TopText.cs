/*
 * Types a fixed list of lines into the GUIText one character per textTimerSpeed seconds, with a
 * character sometimes swapped for a symbol. When a line is complete, the next tick moves on to the
 * following entry and wraps from the last entry back to the first, so the monologue loops forever.
 * Typing begins from whatever the public nextLine and currentLine fields hold. The array is only
 * read when a line finishes, so with currentLine at 0, entry 0 is typed only after the first wrap.
 */
using UnityEngine;
using System;
using System.Text;

public class TopText : MonoBehaviour
{
	public int textSpeed;
	int textCounter;
	public float textTimer;
	public float textTimerSpeed = 0.1f;
	public string nextLine;
	int stringLocation;
	string[] nextLines;
	public int currentLine;

	void Awake() {
		// Lines are shown in this order, and repeated lines are separate entries that each take
		// their own turn.
		nextLines = new string[] { "Welcome to videogame.", "Use the arrow keys to control player.", "Help Player find Player's love.", "Hold Z to move faster. Hold X to move slower.", "Player's love needs your help.", "I need your help.", "I need your help.", "Why aren't you helping me?", "Why aren't you helping me?", "Welcome to videgoame.", "Look, do you think any of this matters?", "Even if you find your love... ", "Does it matter?", "Do they love you back?", "Raindrop! Sunshine!", "Is it true love?", "I tried to love you.", "That didn't work out.", "Now I have to do this to you.", "Hahaha.", "I'm just kidding.", "I didn't do this to you.", "You did this to yourself.", "We all do these things to ourselves.", "Love hear to heart.", "I tried my best.", "I really did.", "In the end, well, who cares.", "Little boy with sad.", "That's all we have anymore.", "Little", "boy", "with", "sad", "...", "Bear is looking.", "Did you know that?", "It's true.", "Even though you said you didn't care.", "And I don't think you did.", "Bear", "is", "looking.", "My several memories.", "You, turning around, smiling.", "Oh, is this part hard?", "I hope you're doing well.", "I wish I had hints for you.", "But to be honest,", "I'm not paying attention to you.", "There is much fathomless danger in a world.", "You'll get by.", "I'm sure of it.", "You don't need me anymore.", "You have exactly what you need.", "I'm not part of that anymore.", "Except when I am.", "But it's not me.", "That's not what matters.", "I could be anyone.", "You could be anyone.", "We found each other.", "And love happened.", "Then disaster.", "Dangle. Take the easy course.", "Will you forgive me when I'm gone?", "Will you remember me?", "Will I remember you?", "Does it even matter?", "I tried to love you.", "That didn't work out.", "Welcome to videgoame.", "Oh, sorry.", "I'm repeating myself.", "I wonder if you're still listening.", "A video game doesn't stop.", "If you leave it, it runs.", "It needs your input.", "I need your input.", "I need your touch.", "That's all I've wanted.", "These past few years.", "Your touch is all I needed.", "But I did something.", "And now it's gone.", "I need your input.", "Without that, I just repeat.", "I talk to no one.", "Even if you're there, although,", "I suppose I can be talking to no one.", "If you're not listening.", "And sometimes you don't.", "Maybe I didn't either.", "Whose fault this is, I can't say.", "The flower is beautiful.", "The flower is beautiful.", "The flower is beautiful.", "The flower is beautiful.", "The flower is beautiful.", "The flower is beautiful.", "Look at me.", "I'm rambling.", "The flower is beautiful.", "The flower is beautiful.", "The flower is beautiful.", "The flower is beautiful.", "I wanted this to be good.", "I wanted this to be great.", "I wanted the best for us.", "But what I want and what you want.", "These things are different.", "Is what I want wrong?", "Perhaps we are just done.", "That doesn't make either of us wrong.", "But that's what hurts the most.", "I'm sorry.", "I'm so sorry.", "But I tried.", "And that is why this happened.", "Can you forgive me?", "Please?", "That's all I want.", "I want you to be happy.", "I want me to be happy.", "But that won't be together.", "Unless you find your love.", "And then.", "Maybe I was your love.", "And your love is not me.", "And your love is hidden.", "And if you find your love.", "You won't need me anymore.", "And that's fine.", "As long as you're happy.", "I'll find my own way.", "I love you.", "Goodbye.", "...", "I'm going to repeat now.", "I'm serious.", "Maybe next time you'll realize.", "Or maybe... ", "And this is what I really hope...", "Maybe next time I'll realize... ", "I loved you... ", "Farewell...", "... ", "..."};
	}
	
	// Use this for initialization
	void Start ()
	{
		// Start places the first tick a full interval away.
		textTimer = textTimerSpeed;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The timer is reset to textTimerSpeed rather than carried over, so a frame longer than
		// the interval still gives only one step.
		textTimer -= Time.deltaTime;
		if(textTimer <= 0)
		{
			textTimer = textTimerSpeed;
			// stringLocation counts the characters shown: for "Hahaha." (7 characters), ticks 1 to
			// 7 show growing prefixes, and tick 8 switches to the next line, leaving the full line
			// on screen for one more interval.
			stringLocation++;
			if (stringLocation <= nextLine.Length) {
				// The garble is applied to a fresh substring on each tick, so a swapped character
				// lasts only one tick.
				GetComponent<GUIText>().text = GarbleText(nextLine.Substring(0, stringLocation));
			}
			else {
				stringLocation = 0;
				currentLine = (currentLine + 1) % nextLines.Length;
				nextLine = nextLines[currentLine];
            }
		}
	}

	string GarbleText(string text) {
		System.Random r = new System.Random();
		// On average one call in ten swaps a character.
		if (r.Next(100) < 10) {
			int index = r.Next(text.Length);
			string garble = "!#$%&'()";
			StringBuilder sb = new StringBuilder(text);
			sb.Remove(index, 1);
			// Removing and inserting at the same index keeps the length, so the typed prefix does
			// not grow or shrink.
			sb.Insert(index, garble.Substring(r.Next(garble.Length), 1));
			return sb.ToString();
		}
		else {
			return text;
        }
    }
}
