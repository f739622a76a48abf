using UnityEngine;
using Xunit;

public class Part1Tests : GameTest
{
    [Fact]
    public void TiltIsPublishedLessTheCalibratedReading()
    {
        Add<AccelerometerCalibrator>("calibrator");
        Input.acceleration = new Vector3(0.3f, -0.2f, 0);
        Host.Frame();
        Assert.Equal(new Vector3(0.3f, -0.2f, 0), AccelerometerCalibrator.CalliberatedInput);
        AccelerometerCalibrator.Calliberate();
        Input.acceleration = new Vector3(0.5f, -0.2f, 0);
        Host.Frame();
        Assert.Equal(new Vector3(0.2f, 0, 0), AccelerometerCalibrator.CalliberatedInput);
    }
}
