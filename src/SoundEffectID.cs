/*
 * Names each sound effect as an enum member numbered from zero in declaration order, ending with a
 * count member.
 */
namespace BalloonRange
{
    public enum SoundEffectID
    {
        bee_crash_preview,
        bomb_crash_preview,
        cloud_crash_preview,
        frozenPop_preview,
        ornament_crash_preview,
        pop_preview,
        pop_preview_wet,
        snowman_crush_preview,
        snowflake_crash_preview,
        waterdrop_crash_preview,
        cameraShutter_preview,
        firecracker_preview0,
        firecracker_preview1,
        firecracker_preview2,
        firecracker_preview3,
        /// <summary>
        /// Its value is 15, the number of effects above it, so new effects go before it to keep
        /// that count right.
        /// </summary>
        totalNum
    }
}
