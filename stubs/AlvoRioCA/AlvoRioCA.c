/* Stand-in for the suite's native CA library AlvoRioCA.Dll (Windows only), which 012's CommonCA calls
   through DllImport for CA type 0 and the types without a vendor class. Only the functions that
   IxviTo, IPCCheckServer and the area bid builds (their check number) reach are here. There is no key device here: the library itself starts,
   no certificate is found, and every certificate, key and signature text comes back empty (NULL). */
#include <stddef.h>

int EpCAInit(int caType) { (void)caType; return 1; }
void EpCAClose(void) { }
/* No key present: no certificate to open. */
int EpCertInit(int certType, const char *signCert, const char *encCert) { (void)certType; (void)signCert; (void)encCert; return 0; }

const char *EpGetCertValidDate(void) { return NULL; }
const char *EpGetCertDN(const char *whichDN) { (void)whichDN; return NULL; }
const char *EpGetCertUnitName(void) { return NULL; }
const char *EpGetCertSN(void) { return NULL; }
const char *EpGetCertConext(void) { return NULL; }
const char *EpGetCertEncrypt(void) { return NULL; }
const char *EpReadSerialNo(const char *keyType) { (void)keyType; return NULL; }

const char *EpSignData(const char *data, short digest) { (void)data; (void)digest; return NULL; }
const char *EpDataVerify(const char *orgData, const char *cer, const char *ds, short digest, const char *address, short port, short serVerify)
{
    (void)orgData; (void)cer; (void)ds; (void)digest; (void)address; (void)port; (void)serVerify;
    return NULL;
}
const char *EpGetEncryptSK(const char *data, const char *certPath) { (void)data; (void)certPath; return NULL; }
const char *EpGetDecryptSK(const char *data) { (void)data; return NULL; }
/* The check number of a bid encrypted by the library; its cipher isn't known: empty. */
const char *EpEncryptStr(const char *mac, const char *pwd) { (void)mac; (void)pwd; return NULL; }

/* 1 correct, 0 wrong, 2 locked; with no key the PIN can't be checked at all: -1. */
int Ep_CheckUserPin(const char *pin) { (void)pin; return -1; }
