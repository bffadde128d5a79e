/*
 * Plain data for one path step: a position plus jump, walk and fall flags.
 */
using UnityEngine;
 

		public class AstarAction : FNode
		{
 		
		   public Vector2 position;
		   public bool isJump;
		   public bool isWalk;
		   public bool isFall;
		   
		}
