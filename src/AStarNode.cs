/*
 * Holds a floored grid point, the Manhattan distance to the goal as h, and 10 per airborne step as
 * g. The constructor or reAssignNode sets the node's own cost, and addParent must then run to add
 * the parent's totals and set f.
 */
using UnityEngine;

		public class AStarNode : FNode
		{	
			public  Vector2 point;
			public AStarNode parentNode;	 
			public int g = 0;
			public int h = 0;
			public int f = 0;
			public int distanceFromGround = 0;
			public AStarNode(Vector2 nodePoint,Vector2 startPoint, Vector2 endmappos, int DistanceFromGround)
			{
				point = nodePoint;
				point.x = Mathf.Floor(point.x);
				point.y = Mathf.Floor(point.y);
				if(DistanceFromGround > 0){
	               distanceFromGround ++;
				}
				// h is taken from the unfloored nodePoint, with each axis truncated to int after
				// Abs.
				int h_diagonal = (int)Mathf.Abs(nodePoint.x -endmappos.x);
				int h_straight = (int)Mathf.Abs(nodePoint.y -endmappos.y);
				 
				h = h_diagonal + h_straight;
				g = g+ distanceFromGround * 10; 
				
				
			}

			 
			public void reAssignNode(Vector2 nodePoint, Vector2 endmappos)
			{
				h = (int)Mathf.Abs(nodePoint.x -endmappos.x) + (int)Mathf.Abs(nodePoint.y -endmappos.y);
				f = 0;
				// As in the constructor, only 0 or 1 is kept before addParent adds the parent's count.
				if(distanceFromGround > 0){
	               distanceFromGround = 1;
				}
				g = distanceFromGround * 10;
				point = nodePoint;
				point.x = Mathf.Floor(point.x);
				point.y = Mathf.Floor(point.y); 
			}

			public void addParent(AStarNode t,Vector2 end){
				
				parentNode = t; 
				if(distanceFromGround <= 0){
					distanceFromGround = 0;
				} else {
				     distanceFromGround += t.distanceFromGround;
				}
				int tempG = g;
				// Example: a parent with g 20 and an airborne node with own g 10 give g 30, and
				// with h 5, f becomes 35.
				g = t.g + tempG;
				
				f = g + h;
				
			}



		}
