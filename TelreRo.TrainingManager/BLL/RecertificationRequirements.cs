namespace TelreRo.TrainingManager.BLL
{
    //Summary: The values of RecertificationRequirement_ID (courses and training template items).
    public enum RecertificationRequirements
    {
        /// <summary>
        /// These must match the stored RecertificationRequirement_ID values that
        /// UpdateForStatusReport switches on.
        /// </summary>
        OneTime = 0,
        Calendar = 1,
        Version = 2
    }
}
