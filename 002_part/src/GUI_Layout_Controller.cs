/*
 * Keeps a GUI object sized and placed relative to the current screen resolution, every frame.
 * Start records the object's scale as a fraction of a reference background's scale. Update then
 * picks landscape or portrait by comparing the screen's aspect with the background's, and rescales
 * the object along the limiting axis while keeping its own aspect. It then positions the object by
 * measuring an offset from either a screen edge or a nearby object's edge, chosen by
 * Alignment_From, and shifting by half the object's size according to Anchoring_Point. Screen
 * pixels and world units are treated as the same scale throughout.
 */
using System;
using UnityEngine;

/// <summary>
/// screen measures the offset from an edge of the screen around the background's center;
/// nearby_object measures it from the matching edge of another object, using that object's
/// localScale as its size.
/// </summary>
[System.Serializable]
public enum Boundary_Edge { screen, nearby_object };

/// <summary>
/// Chosen each frame by whether the screen is at least as wide, relative to its height, as the
/// background.
/// </summary>
[System.Serializable]
internal enum Screen_Orientation { landscape, portrait };

/// <summary>
/// The upper/lower part picks the vertical reference edge and the left/right part picks the
/// horizontal one.
/// </summary>
[System.Serializable]
public enum Alignment_Side { upper_left, upper_right, lower_left, lower_right };

/// <summary>
/// Names the point of this object that lands on the computed position; the row word acts on y and
/// the column word acts on x.
/// </summary>
[System.Serializable]
public enum Anchor_Type { upper_left, upper_center, upper_right, mid_left, mid_center, mid_right, lower_left, lower_center, lower_right };

[System.Serializable]
public class GUI_Layout_Controller : MonoBehaviour
{
	/// <summary>
	/// Its localScale is taken as the reference screen size and its position as the screen's
	/// center; it must be assigned before Start runs.
	/// </summary>
	public GameObject Original_Screen_Background;
	private Vector3 Original_Screen_Dimension;
	private Vector3 Original_Object_Dimension;
	/// <summary>
	/// Per-axis share of the reference screen that the object filled at start, e.g. object scale
	/// 100 on background scale 1000 gives 0.1; z stays zero.
	/// </summary>
	private Vector3 Original_Object_Scale_Relative_to_Original_Screen;
	private Vector2 Actual_Screen_Dimension;
	private Vector3 Actual_Object_Dimension;
	private Screen_Orientation Actual_Screen_Orientation;
	public Alignment_Side Alignment_From;
	public Boundary_Edge Horizontal_Boundary;
	public Boundary_Edge Vertical_Boundary;
	public GameObject Horizontal_Nearby_Object;
	private Vector2 Horizontal_Nearby_Object_Position;
	private Vector2 Horizontal_Nearby_Object_Dimension;
	public GameObject Vertical_Nearby_Object;
	private Vector2 Vertical_Nearby_Object_Position;
	private Vector2 Vertical_Nearby_Object_Dimension;
	/// <summary>
	/// Fraction of the current screen width between the reference edge and the object's position,
	/// e.g. 0.05 on an 800-pixel-wide screen gives 40 units.
	/// </summary>
	public float Horizontal_Offset;
	/// <summary>
	/// Same as Horizontal_Offset but as a fraction of the screen height.
	/// </summary>
	public float Vertical_Offset;
	private float Horizontal_Far_Edge;
	private float Vertical_Far_Edge;
	private float Horizontal_Position;
	private float Vertical_Position;
	public Anchor_Type Anchoring_Point;
	private Vector2 Final_Object_Position;

	/// <summary>
	/// Runs once, so later scale changes to either object are not picked up; a zero background
	/// scale on x or y makes the ratios infinite or NaN.
	/// </summary>
	public void Start ()
	{
		Original_Screen_Dimension = Original_Screen_Background.transform.localScale;
		Original_Object_Dimension = gameObject.transform.localScale;
		Original_Object_Scale_Relative_to_Original_Screen.x = Original_Object_Dimension.x/Original_Screen_Dimension.x;
		Original_Object_Scale_Relative_to_Original_Screen.y = Original_Object_Dimension.y/Original_Screen_Dimension.y;
	}

	public void Update ()
	{
		Actual_Screen_Dimension = new Vector2(Screen.width, Screen.height);

		// Compares the screen width with the width the background would have at the screen's
		// height. With a 1024x768 background and an 800x600 screen, 600/768*1024 = 800, and 800 >=
		// 800 gives landscape; a 600x800 screen would need 1066.7 and is portrait. If neither test
		// holds, as with NaN, the previous frame's orientation is kept.
		if (Actual_Screen_Dimension.x >= (Actual_Screen_Dimension.y/Original_Screen_Dimension.y) * Original_Screen_Dimension.x)
		{
			Actual_Screen_Orientation = Screen_Orientation.landscape;
		}
		else if (Actual_Screen_Dimension.x < (Actual_Screen_Dimension.y/Original_Screen_Dimension.y) * Original_Screen_Dimension.x)
		{
			Actual_Screen_Orientation = Screen_Orientation.portrait;
		}

		// In landscape, height is the limiting axis: y is set from the screen height, then x
		// follows from the object's original aspect. For an object of scale 100x50 on a 1000x500
		// background and a screen height of 600, y = 600*0.1 = 60 and x = 60/50*100 = 120.
		if (Actual_Screen_Orientation == Screen_Orientation.landscape)
		{
			var Y_ = Actual_Screen_Dimension.y * Original_Object_Scale_Relative_to_Original_Screen.y;
			Vector3 scale_y = transform.localScale;
			scale_y.y = Y_;
			transform.localScale = scale_y;
			Actual_Object_Dimension.y = transform.localScale.y;

			var X_ = (transform.localScale.y/Original_Object_Dimension.y) * Original_Object_Dimension.x;
			Vector3 scale_x = transform.localScale;
			scale_x.x = X_;
			transform.localScale = scale_x;
			Actual_Object_Dimension.x = transform.localScale.x;
		}
		else if (Actual_Screen_Orientation == Screen_Orientation.portrait)
		{
			// In portrait, width is the limiting axis instead, so x comes from the screen width
			// and y follows from the original aspect.
			var X_ = Actual_Screen_Dimension.x * Original_Object_Scale_Relative_to_Original_Screen.x;
			Vector3 scale_x = transform.localScale;
			scale_x.x = X_;
			transform.localScale = scale_x;
			Actual_Object_Dimension.x = transform.localScale.x;

			var Y_ = (transform.localScale.x/Original_Object_Dimension.x) * Original_Object_Dimension.y;
			Vector3 scale_y = transform.localScale;
			scale_y.y = Y_;
			transform.localScale = scale_y;
			Actual_Object_Dimension.y = transform.localScale.y;
		}

		// Horizontal pass: the left alignments measure from a left edge, and
		// Final_Object_Position.x is then set from Horizontal_Position according to the anchor.
		if (Alignment_From == Alignment_Side.upper_left ||
			Alignment_From == Alignment_Side.lower_left)
		{
			if (Horizontal_Boundary == Boundary_Edge.screen)
			{
				// The left screen edge is half the screen width left of the background's x, and
				// the offset moves right from it; e.g. center 0, width 800 and offset 0.05 give
				// edge -400 and position -360.
				Horizontal_Far_Edge = Original_Screen_Background.transform.position.x - (Actual_Screen_Dimension.x/2);
				Horizontal_Position = Horizontal_Far_Edge + (Actual_Screen_Dimension.x * Horizontal_Offset);
				if (Anchoring_Point == Anchor_Type.upper_left ||
					Anchoring_Point == Anchor_Type.mid_left ||
					Anchoring_Point == Anchor_Type.lower_left)
				{
					// A left anchor puts the object's left edge on the position, so its center
					// sits half its width to the right.
					Final_Object_Position.x = Horizontal_Position + (Actual_Object_Dimension.x/2);
				}
				else if (Anchoring_Point == Anchor_Type.upper_center ||
						Anchoring_Point == Anchor_Type.mid_center ||
						Anchoring_Point == Anchor_Type.lower_center)
				{
					Final_Object_Position.x = Horizontal_Position;
				}
				else if (Anchoring_Point == Anchor_Type.upper_right ||
						Anchoring_Point == Anchor_Type.mid_right ||
						Anchoring_Point == Anchor_Type.lower_right)
				{
					// A right anchor puts the object's right edge on the position.
					Final_Object_Position.x = Horizontal_Position - (Actual_Object_Dimension.x/2);
				}
			}
			else if (Horizontal_Boundary == Boundary_Edge.nearby_object)
			{
				// Horizontal_Nearby_Object must be assigned when this boundary is chosen, since
				// its transform is read every frame.
				Horizontal_Nearby_Object_Position = new Vector2(Horizontal_Nearby_Object.transform.position.x,
																Horizontal_Nearby_Object.transform.position.y);
				Horizontal_Nearby_Object_Dimension = new Vector2(Horizontal_Nearby_Object.transform.localScale.x,
																 Horizontal_Nearby_Object.transform.localScale.y);
				// Takes the neighbor's left edge and subtracts the offset, which places the
				// position to the left of the neighbor rather than inside it.
				Horizontal_Far_Edge = Horizontal_Nearby_Object_Position.x - (Horizontal_Nearby_Object_Dimension.x/2);
				Horizontal_Position = Horizontal_Far_Edge - (Actual_Screen_Dimension.x * Horizontal_Offset);
				if (Anchoring_Point == Anchor_Type.upper_left ||
					Anchoring_Point == Anchor_Type.mid_left ||
					Anchoring_Point == Anchor_Type.lower_left)
				{
					Final_Object_Position.x = Horizontal_Position + (Actual_Object_Dimension.x/2);
				}
				else if (Anchoring_Point == Anchor_Type.upper_center ||
						Anchoring_Point == Anchor_Type.mid_center ||
						Anchoring_Point == Anchor_Type.lower_center)
				{
					Final_Object_Position.x = Horizontal_Position;
				}
				else if (Anchoring_Point == Anchor_Type.upper_right ||
						Anchoring_Point == Anchor_Type.mid_right ||
						Anchoring_Point == Anchor_Type.lower_right)
				{
					Final_Object_Position.x = Horizontal_Position - (Actual_Object_Dimension.x/2);
				}
			}
		}
		else if (Alignment_From == Alignment_Side.upper_right ||
				Alignment_From == Alignment_Side.lower_right)
		{
			if (Horizontal_Boundary == Boundary_Edge.screen)
			{
				// The right screen edge; the offset moves left from it.
				Horizontal_Far_Edge = Original_Screen_Background.transform.position.x + (Actual_Screen_Dimension.x/2);
				Horizontal_Position = Horizontal_Far_Edge - (Actual_Screen_Dimension.x * Horizontal_Offset);
				if (Anchoring_Point == Anchor_Type.upper_left ||
					Anchoring_Point == Anchor_Type.mid_left ||
					Anchoring_Point == Anchor_Type.lower_left)
				{
					Final_Object_Position.x = Horizontal_Position + (Actual_Object_Dimension.x/2);
				}
				else if (Anchoring_Point == Anchor_Type.upper_center ||
						Anchoring_Point == Anchor_Type.mid_center ||
						Anchoring_Point == Anchor_Type.lower_center)
				{
					Final_Object_Position.x = Horizontal_Position;
				}
				else if (Anchoring_Point == Anchor_Type.upper_right ||
						Anchoring_Point == Anchor_Type.mid_right ||
						Anchoring_Point == Anchor_Type.lower_right)
				{
					Final_Object_Position.x = Horizontal_Position - (Actual_Object_Dimension.x/2);
				}
			}
			else if (Horizontal_Boundary == Boundary_Edge.nearby_object)
			{
				Horizontal_Nearby_Object_Position = new Vector2(Horizontal_Nearby_Object.transform.position.x,
																Horizontal_Nearby_Object.transform.position.y);
				Horizontal_Nearby_Object_Dimension = new Vector2(Horizontal_Nearby_Object.transform.localScale.x,
																 Horizontal_Nearby_Object.transform.localScale.y);
				// Takes the neighbor's right edge and adds the offset, so the position lies to the
				// right of the neighbor.
				Horizontal_Far_Edge = Horizontal_Nearby_Object_Position.x + (Horizontal_Nearby_Object_Dimension.x/2);
				Horizontal_Position = Horizontal_Far_Edge + (Actual_Screen_Dimension.x * Horizontal_Offset);
				if (Anchoring_Point == Anchor_Type.upper_left ||
					Anchoring_Point == Anchor_Type.mid_left ||
					Anchoring_Point == Anchor_Type.lower_left)
				{
					Final_Object_Position.x = Horizontal_Position + (Actual_Object_Dimension.x/2);
				}
				else if (Anchoring_Point == Anchor_Type.upper_center ||
						Anchoring_Point == Anchor_Type.mid_center ||
						Anchoring_Point == Anchor_Type.lower_center)
				{
					Final_Object_Position.x = Horizontal_Position;
				}
				else if (Anchoring_Point == Anchor_Type.upper_right ||
						Anchoring_Point == Anchor_Type.mid_right ||
						Anchoring_Point == Anchor_Type.lower_right)
				{
					Final_Object_Position.x = Horizontal_Position - (Actual_Object_Dimension.x/2);
				}
			}
		}

		// Vertical pass: Horizontal_Far_Edge and Horizontal_Position are reused here for y values,
		// which overwrites the horizontal ones; those are no longer needed once x is held in
		// Final_Object_Position.
		if (Alignment_From == Alignment_Side.upper_left ||
				Alignment_From == Alignment_Side.upper_right)
			{
				if (Vertical_Boundary == Boundary_Edge.screen)
				{
					// The top screen edge is half the screen height above the background's y, and
					// the offset moves down from it.
					Horizontal_Far_Edge = Original_Screen_Background.transform.position.y + (Actual_Screen_Dimension.y/2);
					Horizontal_Position = Horizontal_Far_Edge - (Actual_Screen_Dimension.y * Vertical_Offset);
					if (Anchoring_Point == Anchor_Type.upper_left ||
						Anchoring_Point == Anchor_Type.upper_center ||
						Anchoring_Point == Anchor_Type.upper_right)
					{
						// An upper anchor puts the object's top edge on the position, so its
						// center sits half its height below.
						Final_Object_Position.y = Horizontal_Position - (Actual_Object_Dimension.y/2);
					}
					else if (Anchoring_Point == Anchor_Type.mid_left ||
							Anchoring_Point == Anchor_Type.mid_center ||
							Anchoring_Point == Anchor_Type.mid_right)
					{
						Final_Object_Position.y = Horizontal_Position;
					}
					else if (Anchoring_Point == Anchor_Type.lower_left ||
							Anchoring_Point == Anchor_Type.lower_center ||
							Anchoring_Point == Anchor_Type.lower_right)
					{
						// A lower anchor puts the object's bottom edge on the position.
						Final_Object_Position.y = Horizontal_Position + (Actual_Object_Dimension.y/2);
					}
				}
				else if (Vertical_Boundary == Boundary_Edge.nearby_object)
				{
					// Vertical_Nearby_Object must be assigned when this boundary is chosen.
					Vertical_Nearby_Object_Position = new Vector2(Vertical_Nearby_Object.transform.position.x,
																	Vertical_Nearby_Object.transform.position.y);
					Vertical_Nearby_Object_Dimension = new Vector2(Vertical_Nearby_Object.transform.localScale.x,
																	 Vertical_Nearby_Object.transform.localScale.y);
					// Takes the neighbor's top edge and adds the offset, so upper alignment stacks
					// this object above the neighbor.
					Horizontal_Far_Edge = Vertical_Nearby_Object_Position.y + (Vertical_Nearby_Object_Dimension.y/2);
					Horizontal_Position = Horizontal_Far_Edge + (Actual_Screen_Dimension.y * Vertical_Offset);
					if (Anchoring_Point == Anchor_Type.upper_left ||
						Anchoring_Point == Anchor_Type.upper_center ||
						Anchoring_Point == Anchor_Type.upper_right)
					{
						Final_Object_Position.y = Horizontal_Position - (Actual_Object_Dimension.y/2);
					}
					else if (Anchoring_Point == Anchor_Type.mid_left ||
							Anchoring_Point == Anchor_Type.mid_center ||
							Anchoring_Point == Anchor_Type.mid_right)
					{
						Final_Object_Position.y = Horizontal_Position;
					}
					else if (Anchoring_Point == Anchor_Type.lower_left ||
							Anchoring_Point == Anchor_Type.lower_center ||
							Anchoring_Point == Anchor_Type.lower_right)
					{
						Final_Object_Position.y = Horizontal_Position + (Actual_Object_Dimension.y/2);
					}
				}
			}
			else if (Alignment_From == Alignment_Side.lower_left ||
					Alignment_From == Alignment_Side.lower_right)
			{
				if (Vertical_Boundary == Boundary_Edge.screen)
				{
					// The bottom screen edge; the offset moves up from it.
					Horizontal_Far_Edge = Original_Screen_Background.transform.position.y - (Actual_Screen_Dimension.y/2);
					Horizontal_Position = Horizontal_Far_Edge + (Actual_Screen_Dimension.y * Vertical_Offset);
					if (Anchoring_Point == Anchor_Type.upper_left ||
						Anchoring_Point == Anchor_Type.upper_center ||
						Anchoring_Point == Anchor_Type.upper_right)
					{
						Final_Object_Position.y = Horizontal_Position - (Actual_Object_Dimension.y/2);
					}
					else if (Anchoring_Point == Anchor_Type.mid_left ||
							Anchoring_Point == Anchor_Type.mid_center ||
							Anchoring_Point == Anchor_Type.mid_right)
					{
						Final_Object_Position.y = Horizontal_Position;
					}
					else if (Anchoring_Point == Anchor_Type.lower_left ||
							Anchoring_Point == Anchor_Type.lower_center ||
							Anchoring_Point == Anchor_Type.lower_right)
					{
						Final_Object_Position.y = Horizontal_Position + (Actual_Object_Dimension.y/2);
					}
				}
				else if (Vertical_Boundary == Boundary_Edge.nearby_object)
				{
					Vertical_Nearby_Object_Position = new Vector2(Vertical_Nearby_Object.transform.position.x,
																	Vertical_Nearby_Object.transform.position.y);
					Vertical_Nearby_Object_Dimension = new Vector2(Vertical_Nearby_Object.transform.localScale.x,
																	 Vertical_Nearby_Object.transform.localScale.y);
					// Takes the neighbor's bottom edge and subtracts the offset, so lower
					// alignment stacks this object below the neighbor.
					Horizontal_Far_Edge = Vertical_Nearby_Object_Position.y - (Vertical_Nearby_Object_Dimension.y/2);
					Horizontal_Position = Horizontal_Far_Edge - (Actual_Screen_Dimension.y * Vertical_Offset);
					if (Anchoring_Point == Anchor_Type.upper_left ||
						Anchoring_Point == Anchor_Type.upper_center ||
						Anchoring_Point == Anchor_Type.upper_right)
					{
						Final_Object_Position.y = Horizontal_Position - (Actual_Object_Dimension.y/2);
					}
					else if (Anchoring_Point == Anchor_Type.mid_left ||
							Anchoring_Point == Anchor_Type.mid_center ||
							Anchoring_Point == Anchor_Type.mid_right)
					{
						Final_Object_Position.y = Horizontal_Position;
					}
					else if (Anchoring_Point == Anchor_Type.lower_left ||
							Anchoring_Point == Anchor_Type.lower_center ||
							Anchoring_Point == Anchor_Type.lower_right)
					{
						Final_Object_Position.y = Horizontal_Position + (Actual_Object_Dimension.y/2);
					}
				}
			}

		// Only x and y are written back; z keeps whatever value the transform already had.
		var Pos_X_ = Final_Object_Position.x;
		Vector3 position_x = transform.position;
		position_x.x = Pos_X_;
		transform.position = position_x;
	
		var Pos_Y_ = Final_Object_Position.y;
		Vector3 position_y = transform.position;
		position_y.y = Pos_Y_;
		transform.position = position_y;
	}
}
