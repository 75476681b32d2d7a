/*
 * Drives the script through the host's Scene and Frame: Start lays four cubes along x, and each
 * frame sizes and colours each cube from the mean of its two spectrum bins.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class SpectrumControllerTests
{
    /// <summary>
    /// Subtracts the base of 1 in y, so the result is what a band added.
    /// </summary>
    static float Height(Transform cube) => cube.localScale.y - 1;

    [Fact]
    public void StartSpawnsARowOfFlatCubes()
    {
        var cubes = Program.Scene().transform.children;
        Assert.Equal(new[] { 0f, 1, 2, 3 }, cubes.Select(c => c.position.x));
        Assert.All(cubes, c => Assert.Equal(new Vector3(1, 0, 1), c.localScale));
        Assert.False(Cursor.visible);
    }

    [Fact]
    public void UpdateScalesAndColoursEachCubeFromItsOwnBand()
    {
        var host = Program.Scene();
        // Bin pairs give cube means 1, 0.5, 0.1 and 2; red is scale over rDiv 3.
        Program.Frame(host, 1, 1, 0.5f, 0.5f, 0.1f, 0.1f, 2, 2);
        foreach (var (cube, avg) in host.transform.children.Zip(new[] { 1, 0.5f, 0.1f, 2 }))
        {
            float scale = 4 * MathF.Log(avg * 100);
            Assert.Equal(scale, Height(cube), 3);
            Assert.Equal(scale, cube.localScale.z - 1, 3);
            Assert.Equal(scale / 3, cube.gameObject.GetComponent<Renderer>().material.color.r, 3);
        }
    }

    [Fact]
    public void ScaleRisesAtOnceButFallsBySmoothRate()
    {
        var host = Program.Scene();
        Program.Frame(host, 1, 1, 1, 1);
        // Cube 0's mean drops to 0.5, so it falls by smoothRate 2 times deltaTime 0.5, one unit;
        // cube 1 jumps to 4 ln 200; cube 2's bins are zero-padded, so it stays flat.
        Program.Frame(host, 0.5f, 0.5f, 2, 2);
        var cubes = host.transform.children;
        Assert.Equal(4 * MathF.Log(100) - 1, Height(cubes[0]), 3);
        Assert.Equal(4 * MathF.Log(200), Height(cubes[1]), 3);
        Assert.Equal(0, Height(cubes[2]));
    }
}
