// The match types; outside namespace Message, since files without "using Message;" name it too.
using System;
using System.Collections.Generic;
using ProtoBuf;

/// <summary>
/// Wire values run from 1 to 11 with no gaps and no 0, so an unset field of this type holds a value
/// that matches no member; only these numbers, not the names, are sent.
/// </summary>
[ProtoContract(Name=@"ReqFightType")]
public enum ReqFightType {
  [ProtoEnum(Name=@"Random", Value=1)]
  Random = 1,
  [ProtoEnum(Name=@"Solo", Value=2)]
  Solo = 2,
  [ProtoEnum(Name=@"Team", Value=3)]
  Team = 3,
  [ProtoEnum(Name=@"ChaosFight", Value=4)]
  ChaosFight = 4,
  [ProtoEnum(Name=@"SoloRobot", Value=5)]
  SoloRobot = 5,
  [ProtoEnum(Name=@"TeamRobot", Value=6)]
  TeamRobot = 6,
  [ProtoEnum(Name=@"ChaosFightRobot", Value=7)]
  ChaosFightRobot = 7,
  [ProtoEnum(Name=@"KOF", Value=8)]
  KOF = 8,
  [ProtoEnum(Name=@"Rank", Value=9)]
  Rank = 9,
  [ProtoEnum(Name=@"Challenge", Value=10)]
  Challenge = 10,
  [ProtoEnum(Name=@"GuideMap", Value=11)]
  GuideMap = 11
}
