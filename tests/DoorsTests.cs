using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class DoorsTests
{
    [Fact]
    public void SingleDoorsSlideOneUnitOnEnterAndBackOnExit()
    {
        FrameLoop.NewScene();
        GameObject doors = new GameObject("Doors");
        doors.tag = "SingleDoors";
        doors.AddComponent<DoorsController>();
        GameObject leaf = new GameObject("Leaf");
        leaf.transform.SetParent(doors.transform);
        new GameObject("Leaf2").transform.SetParent(doors.transform);
        GameObject player = new GameObject("Player");
        player.tag = "Player";
        Collider2D collider = player.AddComponent<Collider2D>();
        FrameLoop.StartScene();

        doors.SendMessage("OnTriggerEnter2D", collider);
        Assert.Equal(-1, leaf.transform.position.x);
        doors.SendMessage("OnTriggerExit2D", collider);
        Assert.Equal(0, leaf.transform.position.x);
    }
}
