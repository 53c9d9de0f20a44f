#!/usr/bin/env bash
# Stand-in for the signer's ICP-Brasil smart card or token: makes a test certificate with openssl
# (subject CN=<NAME>:<CPF>, Subject Alternative Name otherName 2.16.76.1.3.1 = birth date DDMMYYYY
# + CPF + NIS + RG + órgão/UF as ASCII digits, key usage digitalSignature and nonRepudiation) and
# imports it with its private key into Mono's CurrentUser "My" store, where the program looks for it.
#   certificado.sh                      makes stubs/certificado/assinante.p12 once and imports it
#   certificado.sh ARQUIVO.p12 [OID]    only makes ARQUIVO.p12 (OID 2.16.76.1.3.4 gives an e-CNPJ)
set -eu
aqui=$(cd "$(dirname "$0")" && pwd)
NOME="ASSINANTE DE TESTE"
SENHA=teste
arquivo=${1:-$aqui/certificado/assinante.p12}
oid=${2:-2.16.76.1.3.1}
cpf=12345678909
if [ $# -eq 0 ] && certmgr -list -c My 2>/dev/null | grep -q "CN=$NOME:$cpf"; then
    exit 0
fi
mkdir -p "$(dirname "$arquivo")"
tmp=$(mktemp -d)
trap 'rm -rf "$tmp"' EXIT
cat > "$tmp/cert.cnf" <<CNF
[req]
distinguished_name = dn
prompt = no
x509_extensions = ext
[dn]
CN = $NOME:$cpf
O = ICP-Brasil
C = BR
[ext]
basicConstraints = CA:FALSE
keyUsage = critical, digitalSignature, nonRepudiation
subjectAltName = @san
[san]
otherName.1 = $oid;FORMAT:ASCII,OCTETSTRING:01011980${cpf}00000000000000000000000000000000
email.1 = assinante@example.com
CNF
openssl req -x509 -newkey rsa:2048 -nodes -days 365 -keyout "$tmp/chave.pem" -out "$tmp/cert.pem" -config "$tmp/cert.cnf" 2>/dev/null
openssl pkcs12 -export -in "$tmp/cert.pem" -inkey "$tmp/chave.pem" -out "$arquivo" -passout "pass:$SENHA" \
    -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1
if [ $# -eq 0 ]; then
    certmgr -add -c -p "$SENHA" My "$arquivo" >/dev/null
fi
