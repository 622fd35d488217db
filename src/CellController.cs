/*
 * Switches the look of a cell's child sprites between a closed and an open variant when an object
 * tagged "Player" enters or leaves the cell's 2D trigger. Both trigger callbacks call one routine
 * with a flag. That routine walks the cell's direct children and picks what to do from each
 * child's tag. It then loads a sprite by Resources path, or clears it, and often moves the
 * renderer between the "Walls" and "Walls_behind_player" sorting layers. Door containers are
 * handled one level deeper, by child index. No state is kept between calls, so every pass repaints
 * from the flag alone.
 */
using UnityEngine;

/// <summary>
/// Meant to sit on the cell's root GameObject, which needs a 2D collider marked as trigger for the
/// callbacks to fire. The visual pieces to switch are direct children with the tags matched below,
/// each with a SpriteRenderer.
/// </summary>
public class CellController : MonoBehaviour
{
    /// <summary>
    /// Unity calls this when another 2D collider starts overlapping a trigger collider on this
    /// object; only the tag of the other object is checked.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        // Plain string equality on the tag, so the match is exact and case-sensitive; any other
        // entering object leaves the cell as it is.
        if (col.gameObject.tag == "Player")
        {
            // true selects the open branch of every case: open sprites, or no sprite, and mostly
            // the "Walls_behind_player" layer.
            switchSprites(true);
        }
    }

    /// <summary>
    /// Mirror of the enter handler. Because nothing counts overlaps, the exit of any Player-tagged
    /// collider closes the cell even if another one is still inside.
    /// </summary>
    void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            // false restores the closed sprites and, where a case sets one, the "Walls" sorting
            // layer.
            switchSprites(false);
        }
    }

    /// <summary>
    /// Sets every recognised child to the open (true) or closed (false) look. Calling it twice with
    /// the same flag gives the same result, since each branch assigns fixed values and reads
    /// nothing back.
    /// </summary>
    void switchSprites(bool open)
    {
        GameObject cell = this.gameObject;
        // Read once before the loop. The loop only reassigns sprites and layers and never adds or
        // removes children, so the count stays valid for the whole pass.
        int children = cell.transform.childCount;

        // Only direct children are visited; grandchildren are reached only inside the door cases,
        // which index into their container.
        for (int i = 0; i < children; i++) {
            // Exact, case-sensitive tag match. A matched child without a SpriteRenderer makes the
            // property access throw a NullReferenceException, which ends the pass and leaves later
            // children untouched.
            switch (cell.transform.GetChild(i).gameObject.tag)
            {
                // walls
                case "wall_b_l":
                    // Pattern shared by most wall cases: open loads the path ending in "_o" and
                    // moves the renderer to "Walls_behind_player"; closed loads the "_c" path and
                    // moves it back to "Walls". For example, open on "wall_b_l" gives
                    // walls/wall_b_l_o on the behind-player layer.
                    if (open) {
                        // Resources.Load looks the path up under a Resources folder and returns
                        // null if nothing is found, so a missing asset leaves this renderer blank
                        // without an error.
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("walls/wall_b_l_o");
                        // How the two layers stack against each other and against the player is
                        // set in the project's sorting layer list, not here; the name must match
                        // that list exactly.
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Walls_behind_player";
                    } else {
                        // The closed branch restores both the sprite and the layer, so open and
                        // closed can alternate any number of times.
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("walls/wall_b_l_c");
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Walls";
                    }
                    break;

                // Same open/closed pattern as "wall_b_l", for the middle piece of the "b" row.
                case "wall_b_c":
                    if (open) {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("walls/wall_b_c_o");
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Walls_behind_player";
                    } else {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("walls/wall_b_c_c");
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Walls";
                    }
                    break;

                // Same pattern again, for the right-hand piece of the "b" row.
                case "wall_b_r":
                    if (open) {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("walls/wall_b_r_o");
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Walls_behind_player";
                    } else {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("walls/wall_b_r_c");
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Walls";
                    }
                    break;

                // Start of the "c" row. Its left and right pieces follow the "_o"/"_c" pattern.
                case "wall_c_l":
                    if (open) {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("walls/wall_c_l_o");
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Walls_behind_player";
                    } else {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("walls/wall_c_l_c");
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Walls";
                    }
                    
                    break;

                // The middle "c" piece is hidden instead of swapped. Neither branch touches the
                // sorting layer, so it keeps the layer set on the object in the editor.
                case "wall_c_c":
                    if (open) {
                        // A null sprite makes the renderer draw nothing. The child GameObject
                        // itself stays active.
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = null;
                    } else {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("walls/wall_c_c_c");
                    }
                    break;

                // The "_2" and "_3" variants share the closed sprite walls/wall_c_c_c with
                // "wall_c_c". Unlike it, they open to a frame sprite and switch layers.
                case "wall_c_c_2":
                    if (open) {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("walls/wall_c_r_o_frame");
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Walls_behind_player";
                    } else {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("walls/wall_c_c_c");
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Walls";
                    }
                    break;

                // Opens to the left frame sprite, while "wall_c_c_2" opens to the right one. Both
                // close to the same middle sprite.
                case "wall_c_c_3":
                    if (open) {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("walls/wall_c_l_o_frame");
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Walls_behind_player";
                    } else {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("walls/wall_c_c_c");
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Walls";
                    }
                    break;

                // Right-hand "c" piece, following the plain "_o"/"_c" pattern.
                case "wall_c_r":
                    if (open) {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("walls/wall_c_r_o");
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Walls_behind_player";
                    } else {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("walls/wall_c_r_c");
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Walls";
                    }
                    break;

                // Start of the "h" row. Its left and right pieces follow the same pattern as the
                // "b" and "c" rows.
                case "wall_h_l":
                    if (open) {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("walls/wall_h_l_o");
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Walls_behind_player";
                    } else {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("walls/wall_h_l_c");
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Walls";
                    }
                    break;

                // Hidden on open like "wall_c_c". Closed reloads walls/wall_h_c_c, and the layer
                // is left unchanged in both branches.
                case "wall_h_c":
                    if (open) {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = null;
                    } else {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("walls/wall_h_c_c");
                    }
                    break;

                case "wall_h_r":
                    if (open) {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("walls/wall_h_r_o");
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Walls_behind_player";
                    } else {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("walls/wall_h_r_c");
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Walls";
                    }
                    break;

                // The "_frame" tags open to their own "_o_frame" path but close to a path taken
                // from another tag's closed sprite. Trace: open gives walls/wall_b_l_o_frame,
                // closed gives walls/wall_b_r_c.
                case "wall_b_l_frame":
                    if (open) {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("walls/wall_b_l_o_frame");
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Walls_behind_player";
                    } else {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("walls/wall_b_r_c");
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Walls";
                    }
                    break;

                // Trace: open gives walls/wall_b_r_o_frame, closed gives walls/wall_b_l_c.
                case "wall_b_r_frame":
                    if (open) {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("walls/wall_b_r_o_frame");
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Walls_behind_player";
                    } else {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("walls/wall_b_l_c");
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Walls";
                    }
                    break;

                // Trace: open gives walls/wall_c_l_o_frame, closed gives walls/wall_c_r_c.
                case "wall_c_l_frame":
                    if (open) {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("walls/wall_c_l_o_frame");
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Walls_behind_player";
                    } else {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("walls/wall_c_r_c");
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Walls";
                    }
                    break;

                // Trace: open gives walls/wall_c_r_o_frame, closed gives walls/wall_c_l_c.
                case "wall_c_r_frame":
                    if (open) {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("walls/wall_c_r_o_frame");
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Walls_behind_player";
                    } else {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("walls/wall_c_l_c");
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Walls";
                    }
                    break;

                // The left, middle and right "h" frame pieces all close to walls/wall_h_c_c,
                // except the middle one.
                case "wall_h_l_frame":
                    if (open) {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("walls/wall_h_l_o_frame");
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Walls_behind_player";
                    } else {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("walls/wall_h_c_c");
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Walls";
                    }
                    break;

                // Hidden on open. Closed loads walls/wall_h_c_frame, which has no "_c" suffix, and
                // neither branch sets a sorting layer.
                case "wall_h_c_frame":
                    if (open) {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = null;
                    } else {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("walls/wall_h_c_frame");
                    }
                    break;

                // Opens to its own frame sprite and closes to the shared walls/wall_h_c_c.
                case "wall_h_r_frame":
                    if (open) {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("walls/wall_h_r_o_frame");
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Walls_behind_player";
                    } else {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("walls/wall_h_c_c");
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Walls";
                    }
                    break;

                // Hidden on open, where the layer is not touched. Closed loads walls/wall_c_r_c
                // and sets "Walls".
                case "wall_c_l_frame_2":
                    if (open) {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = null;
                    } else {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("walls/wall_c_r_c");
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Walls";
                    }
                    break;

                // Same shape as "wall_c_l_frame_2", closing to walls/wall_c_l_c.
                case "wall_c_r_frame_2":
                    if (open) {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = null;
                    } else {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("walls/wall_c_l_c");
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Walls";
                    }
                    break;

                // Both "b" frame_2 tags open to the same walls/wall_b_c_o_frame. They differ only
                // in their closed sprite: wall_b_r_c here, wall_b_l_c in the next case.
                case "wall_b_l_frame_2":
                    if (open) {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("walls/wall_b_c_o_frame");
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Walls_behind_player";
                    } else {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("walls/wall_b_r_c");
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Walls";
                    }
                    break;

                case "wall_b_r_frame_2":
                    if (open) {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("walls/wall_b_c_o_frame");
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Walls_behind_player";
                    } else {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("walls/wall_b_l_c");
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Walls";
                    }
                    break;

                // The tag is the same as the last part of the open path. Closed falls back to the
                // shared middle sprite walls/wall_b_c_c.
                case "wall_b_l_o_2":
                    if (open) {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("walls/wall_b_l_o_2");
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Walls_behind_player";
                    } else {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("walls/wall_b_c_c");
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Walls";
                    }
                    break;

                // Right-hand twin of "wall_b_l_o_2", with the same closed sprite.
                case "wall_b_r_o_2":
                    if (open) {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("walls/wall_b_r_o_2");
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Walls_behind_player";
                    } else {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("walls/wall_b_c_c");
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Walls";
                    }
                    break;


                // lift
                case "liftwall_b_l_frame":
                    // Lift pieces load from the "lift" folder and do not follow the "_o"/"_c"
                    // naming, so each pair of paths is spelled out in full. The layer switch
                    // matches the wall cases.
                    if (open) {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("lift/lift_left_small_line");
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Walls_behind_player";
                    } else {
                        // Trace: closed on "liftwall_b_l_frame" gives lift/lift_right_down, and
                        // closed on "liftwall_b_r_frame" gives lift/lift_left_down.
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("lift/lift_right_down");
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Walls";
                    }
                    break;

                case "liftwall_b_r_frame":
                    if (open) {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("lift/lift_right_small_line");
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Walls_behind_player";
                    } else {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("lift/lift_left_down");
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Walls";
                    }
                    break;

                // The "c" lift pieces open to their own "_open" sprites and close to
                // lift/lift_right and lift/lift_left.
                case "liftwall_c_l_frame":
                    if (open) {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("lift/liftwall_c_l_open");
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Walls_behind_player";
                    } else {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("lift/lift_right");
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Walls";
                    }
                    break;

                case "liftwall_c_r_frame":
                    if (open) {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("lift/liftwall_c_r_open");
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Walls_behind_player";
                    } else {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("lift/lift_left");
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Walls";
                    }
                    break;

                // Both outer "h" lift pieces close to the same lift/lift_up sprite and open to
                // separate sprites.
                case "liftwall_h_l_frame":
                    if (open) {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("lift/liftwall_h_l_open");
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Walls_behind_player";
                    } else {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("lift/lift_up");
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Walls";
                    }
                    break;

                // Hidden on open, with the layer left as is. Closed loads lift/lift_up_down and
                // sets "Walls".
                case "liftwall_h_c_frame":
                    if (open) {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = null;
                    } else {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("lift/lift_up_down");
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Walls";
                    }
                    break;

                case "liftwall_h_r_frame":
                    if (open) {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("lift/liftwall_h_r_open");
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Walls_behind_player";
                    } else {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("lift/lift_up");
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Walls";
                    }
                    break;


                // lamps
                case "lamp_small":
                    // Lamps are only hidden and restored. Their sorting layer is never changed, so
                    // it stays as placed in the editor.
                    if (open) {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = null;
                    } else {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("lamps/lamp_small");
                    }
                    break;

                // Same hide/restore behaviour as "lamp_small", with its own sprite.
                case "lamp_big":
                    if (open) {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = null;
                    } else {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("lamps/lamp_big");
                    }
                    break;

                // doors
                case "SingleDoors":
                    // This child is a container; its parts are picked by hierarchy position, index
                    // 0 and 1. Reordering them in the editor swaps which part is hidden, and fewer
                    // than two children makes GetChild throw.
                    if (open) {
                        cell.transform.GetChild(i).transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = null;
                        cell.transform.GetChild(i).transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("doors/doors_single_part_2_open");
                        cell.transform.GetChild(i).transform.GetChild(1).GetComponent<SpriteRenderer>().sortingLayerName = "Walls_behind_player";
                        // Puts the open part above renderers with a lower order on the same layer.
                        // The closed branch resets the layer but not the order.
                        cell.transform.GetChild(i).transform.GetChild(1).GetComponent<SpriteRenderer>().sortingOrder = 1;
                    } else {
                        // Closed reloads both parts and moves both to "Walls", including part 0,
                        // whose layer the open branch never touched.
                        cell.transform.GetChild(i).transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("doors/doors_single_part_1");
                        cell.transform.GetChild(i).transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("doors/doors_single_part_2");
                        cell.transform.GetChild(i).transform.GetChild(0).GetComponent<SpriteRenderer>().sortingLayerName = "Walls";
                        cell.transform.GetChild(i).transform.GetChild(1).GetComponent<SpriteRenderer>().sortingLayerName = "Walls";
                    }
                    break;

                // Expects at least four parts. Open hides parts 0 and 2, swaps 1 and 3 to their
                // open sprites, and moves only 1 and 3 behind the player.
                case "DoubleDoors":
                    if (open) {
                        cell.transform.GetChild(i).transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = null;
                        cell.transform.GetChild(i).transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("doors/doors_part_2_open");
                        cell.transform.GetChild(i).transform.GetChild(2).gameObject.GetComponent<SpriteRenderer>().sprite = null;
                        cell.transform.GetChild(i).transform.GetChild(3).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("doors/doors_part_4_open");
                        cell.transform.GetChild(i).transform.GetChild(1).GetComponent<SpriteRenderer>().sortingLayerName = "Walls_behind_player";
                        cell.transform.GetChild(i).transform.GetChild(3).GetComponent<SpriteRenderer>().sortingLayerName = "Walls_behind_player";
                    } else {
                        // Closed reloads all four parts, but only parts 1 and 3 get their layer
                        // reset. Parts 0 and 2 keep the layer they had in the editor.
                        cell.transform.GetChild(i).transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("doors/doors_part_1");
                        cell.transform.GetChild(i).transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("doors/doors_part_2");
                        cell.transform.GetChild(i).transform.GetChild(2).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("doors/doors_part_3");
                        cell.transform.GetChild(i).transform.GetChild(3).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("doors/doors_part_4");
                        cell.transform.GetChild(i).transform.GetChild(1).GetComponent<SpriteRenderer>().sortingLayerName = "Walls";
                        cell.transform.GetChild(i).transform.GetChild(3).GetComponent<SpriteRenderer>().sortingLayerName = "Walls";
                    }
                    break;

                // Same index layout as "DoubleDoors". Parts 1 and 3 both open to
                // lift/lift_door_small.
                case "LiftDoubleDoors":
                    if (open) {
                        cell.transform.GetChild(i).transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = null;
                        cell.transform.GetChild(i).transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("lift/lift_door_small");
                        cell.transform.GetChild(i).transform.GetChild(2).gameObject.GetComponent<SpriteRenderer>().sprite = null;
                        cell.transform.GetChild(i).transform.GetChild(3).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("lift/lift_door_small");

                        cell.transform.GetChild(i).transform.GetChild(1).GetComponent<SpriteRenderer>().sortingLayerName = "Walls_behind_player";
                        cell.transform.GetChild(i).transform.GetChild(3).GetComponent<SpriteRenderer>().sortingLayerName = "Walls_behind_player";
                    } else {
                        // Closed gives parts 0 and 2 the "up" sprite and parts 1 and 3 the "down"
                        // sprite; the layer is reset only on 1 and 3.
                        cell.transform.GetChild(i).transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("lift/lift_left_right_up");
                        cell.transform.GetChild(i).transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("lift/lift_left_right_down");
                        cell.transform.GetChild(i).transform.GetChild(2).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("lift/lift_left_right_up");
                        cell.transform.GetChild(i).transform.GetChild(3).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("lift/lift_left_right_down");

                        cell.transform.GetChild(i).transform.GetChild(1).GetComponent<SpriteRenderer>().sortingLayerName = "Walls";
                        cell.transform.GetChild(i).transform.GetChild(3).GetComponent<SpriteRenderer>().sortingLayerName = "Walls";
                    }
                    break;


                // windows
                case "window":
                    // Hidden on open without a layer change. Closed reloads walls/window and sets
                    // "Walls".
                    if (open) {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = null;
                    } else {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("walls/window");
                        cell.transform.GetChild(i).GetComponent<SpriteRenderer>().sortingLayerName = "Walls";
                    }
                    break;


                // misc
                case "liftbutton":
                    // Same hide/restore shape as "window", using lift/lift_button.
                    if (open) {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = null;
                    } else {
                        cell.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("lift/lift_button");
                        cell.transform.GetChild(i).GetComponent<SpriteRenderer>().sortingLayerName = "Walls";
                    }
                    break;

                // Children with any other tag, including untagged ones, are left exactly as they
                // are. A new kind of piece needs its own case to take part in the switch.
                default:
                    break;
            }
        }
            
        
    }


}
