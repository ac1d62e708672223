#!/usr/bin/env bash
# Stand-in for the user's A1 certificate: makes a self-signed test certificate with openssl and
# installs it into the current user's Mono store "My", then makes "MY" (which most of src/ opens)
# the same store. It can run twice: an earlier test certificate is replaced.
set -euo pipefail
sujeito="/C=BR/O=ICP-Brasil/CN=EMPRESA TESTE LTDA:12345678000195"
lojas="$HOME/.config/.mono/certs"
tmp=$(mktemp -d)
trap 'rm -rf "$tmp"' EXIT

mkdir -p "$lojas/My"
if [ -d "$lojas/MY" ] && [ ! -L "$lojas/MY" ]; then
    cp -n "$lojas/MY"/* "$lojas/My"/ 2>/dev/null || true
    rm -rf "$lojas/MY"
fi
ln -sfn My "$lojas/MY"

for c in "$lojas/My"/*.cer; do
    [ -e "$c" ] || continue
    if openssl x509 -inform DER -in "$c" -noout -subject 2>/dev/null | grep -q "EMPRESA TESTE LTDA:12345678000195"; then
        rm -f "$c"
    fi
done

openssl req -x509 -newkey rsa:2048 -nodes -days 365 -subj "$sujeito" \
    -addext "keyUsage=critical,digitalSignature" \
    -keyout "$tmp/chave.pem" -out "$tmp/certificado.pem" 2>/dev/null
openssl x509 -in "$tmp/certificado.pem" -outform DER -out "$tmp/certificado.cer"
certmgr -add -c My "$tmp/certificado.cer" >/dev/null
echo "Certificado de teste instalado: $(openssl x509 -in "$tmp/certificado.pem" -noout -subject)"
