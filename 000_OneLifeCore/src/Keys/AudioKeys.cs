using DinaFramework.Audio;
using DinaFramework.Services;

namespace OneLife.Core.Keys.Audio;

/// <summary>The sounds, by their .wav files in Content.</summary>
public static class SoundKeys
{
    public static readonly Key<SoundTag> IntroWriting = Key<SoundTag>.FromString("Audio/IntroWriting");
    public static readonly Key<SoundTag> IntroHeartBeat = Key<SoundTag>.FromString("Audio/IntroHeartBeat");
    public static readonly Key<SoundTag> IntroBabyCrying = Key<SoundTag>.FromString("Audio/IntroBabyCrying");
}

/// <summary>The songs, by their .ogg files in Content.</summary>
public static class SongKeys
{
    public static readonly Key<SongTag> IntroEtherTear = Key<SongTag>.FromString("Audio/IntroEtherTear");
    public static readonly Key<SongTag> Autumn = Key<SongTag>.FromString("Audio/Autumn");
}
