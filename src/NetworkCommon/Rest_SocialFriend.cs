/*
 * Two packable list wrappers share the field name listSocialFriendInfo but hold social friend and
 * invite entries respectively.
 */
using System.Collections.Generic;

namespace NetworkCommon {
    public class Pack_SocialFriendInfo : Packable {
        public List<SocialFriendInfo> listSocialFriendInfo = new List<SocialFriendInfo>();
    }

    public class Pack_InviteSocialFriendInfo : Packable {
        public List<InviteSocialFriendInfo> listSocialFriendInfo = new List<InviteSocialFriendInfo>();
    }
}
