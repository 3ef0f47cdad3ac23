// Stand-in for the game server's pet answers (not the game server): it keeps each pet it has sent to the
// client, by slot, and answers the BP requests on them (LSSPROTO_PET_POINT_FUNC): "加点" spends the pet's points on
// its five BP values, "重置BP" gives them all back. Each change goes out as the pet update the client reads
// (LSSPROTO_UPDATE_PET_FUNC), then the request's answer; a request the pet's points do not cover changes nothing.
using System;
using System.Collections.Generic;
using Google.Protobuf;

public class PetStandIn
{
    readonly GameServerStandIn m_Server;

    /// <summary>The player's pets as last sent, by slot index.</summary>
    public readonly Dictionary<int, Proto_PetInfo> Pets = new Dictionary<int, Proto_PetInfo>();

    public PetStandIn(GameServerStandIn server)
    {
        m_Server = server;
        server.Answer(LSSPROTO.LSSPROTO_PET_POINT_FUNC, body => Update(ApplyPoint(Proto_CS_PetPoint.Parser.ParseFrom(body))), LSSPROTO.LSSPROTO_UPDATE_PET_FUNC);
        server.Answer(LSSPROTO.LSSPROTO_PET_POINT_FUNC, body => new Proto_SC_PetPoint { Type = Proto_CS_PetPoint.Parser.ParseFrom(body).Type });
    }

    /// <summary>
    /// Entering with a role: each of its five pet slots follows the enter reply, the empty ones as empty (so a role
    /// without pets has none fighting).
    /// </summary>
    public void AnswerEntering()
    {
        for (int slot = 0; slot < 5; slot++)
        {
            int index = slot;
            m_Server.Answer(LSSPROTO.LSSPROTO_SELECTPLAYERNO_FUNC, body =>
            {
                var msg = Pets.ContainsKey(index) ? Update(index) : new Proto_SC_UpdatePet { Index = index, Useflg = false };
                msg.KUid = Proto_CS_SelectPlayerNo.Parser.ParseFrom(body).Cdkey;
                return msg;
            }, LSSPROTO.LSSPROTO_UPDATE_PET_FUNC);
        }
    }

    /// <summary>Sends a pet to the client whole (every field of the pet update, then its skills), and keeps it.</summary>
    public void SendPet(Proto_PetInfo pet)
    {
        Pets[pet.Index] = pet.Clone();
        m_Server.Push(LSSPROTO.LSSPROTO_UPDATE_PET_FUNC, Update(pet.Index));
        m_Server.Push(LSSPROTO.LSSPROTO_PET_TECH_FUNC, new Proto_SC_PetTech { KUid = m_Server.Player.Uid, Petindex = pet.Index, Skills = { pet.PetSkills } });
    }

    // The slot whose pet the request changed, or -1 when nothing changed.
    int ApplyPoint(Proto_CS_PetPoint req)
    {
        if (!Pets.TryGetValue(req.Havepetindex, out var pet))
            return -1;
        if (req.Type == "加点")
        {
            int sum = req.Vital + req.Str + req.Tgh + req.Quick + req.Magic;
            if (sum == 0 || sum > pet.Pointvalue)
                return -1;
            pet.BpVital += req.Vital;
            pet.BpAtk += req.Str;
            pet.BpDef += req.Tgh;
            pet.BpQuick += req.Quick;
            pet.BpMagic += req.Magic;
            pet.Pointvalue -= sum;
        }
        else if (req.Type == "重置BP")
        {
            pet.Pointvalue += pet.BpVital + pet.BpAtk + pet.BpDef + pet.BpQuick + pet.BpMagic;
            pet.BpVital = pet.BpAtk = pet.BpDef = pet.BpQuick = pet.BpMagic = 0;
        }
        else
            return -1;
        return pet.Index;
    }

    // The pet update for a slot: every field of the kept pet (an empty update when index is -1).
    Proto_SC_UpdatePet Update(int index)
    {
        var msg = new Proto_SC_UpdatePet { KUid = m_Server.Player.Uid, Index = index, Useflg = index >= 0 };
        if (index >= 0)
        {
            foreach (PROTO_PET_TYPE type in Enum.GetValues(typeof(PROTO_PET_TYPE)))
                msg.Pets.Add(new Proto_PetData { Type = type, Pet = Pets[index] });
        }
        return msg;
    }
}
