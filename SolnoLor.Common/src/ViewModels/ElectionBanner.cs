/*
 * Names the election banner variants, from the standard banner through online and all-Russian
 * voting to voted and not-voted.
 */
namespace SolnoLor.Common.ViewModels
{
    public enum ElectionBanner
    {
        Standard,
        Deg,
        DegOnline,
        AllRussianVoting,
        AllRussianVotingKdoVRFPSch,
        AllRussianVotingWhoVoting,
        Voted,
        Aggregate,
        NotVote
    }
}
