// Stand-in for H3VR's sound code (SM): the audio pool type.
namespace SM;

public class AudioSourcePool { }
